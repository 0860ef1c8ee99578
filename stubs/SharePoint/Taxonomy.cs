// Stand-in for SharePoint's managed metadata (Microsoft.SharePoint.Taxonomy): the farm's default
// keywords term store and its keywords term set, held in memory; terms are kept as they are made.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Taxonomy
{
    public class TaxonomySession
    {
        private static readonly TermStore Keywords = new TermStore();

        public TaxonomySession(SPSite site) { }

        public TermStore DefaultKeywordsTermStore { get { return Keywords; } }
    }

    public class TermStore
    {
        private readonly TermSet _Keywords = new TermSet();

        internal TermStore() { }

        public TermSet KeywordsTermSet { get { return _Keywords; } }

        public void CommitAll() { }
    }

    public class TermSet
    {
        internal readonly List<Term> Terms = new List<Term>();

        internal TermSet() { }

        public Term CreateTerm(string name, int lcid)
        {
            lock (Terms)
            {
                if (Terms.Any(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw new InvalidOperationException("There is already a term with the same default label and parent term.");
                Term term = new Term(this, name);
                Terms.Add(term);
                return term;
            }
        }

        public Term GetTerm(Guid termId) { lock (Terms) return Terms.FirstOrDefault(t => t.Id == termId); }
    }

    public class Term
    {
        private readonly TermSet _Set;

        internal Term(TermSet set, string name) { _Set = set; Name = name; Id = Guid.NewGuid(); }

        public Guid Id { get; private set; }
        public string Name { get; private set; }

        public void Delete() { lock (_Set.Terms) _Set.Terms.Remove(this); }
    }
}
