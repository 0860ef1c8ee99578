// Stand-in for SharePoint's content types and list views (Microsoft.SharePoint.SPContentType, SPContentTypeId, SPView).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Microsoft.SharePoint
{
    public struct SPContentTypeId : IComparable
    {
        private readonly string _Id;

        public SPContentTypeId(string id) { _Id = id.ToUpperInvariant(); }

        public static readonly SPContentTypeId Empty = new SPContentTypeId("0x");

        public SPContentTypeId Parent
        {
            get
            {
                string id = _Id ?? "0x";
                if (id.Length > 36 && id.Substring(id.Length - 34, 2) == "00") return new SPContentTypeId(id.Substring(0, id.Length - 34));
                return new SPContentTypeId(id.Length > 4 ? id.Substring(0, id.Length - 2) : "0x");
            }
        }

        /// <summary>True when this id is the other or derives from it.</summary>
        public bool IsChildOf(SPContentTypeId id) { return (_Id ?? "0x").StartsWith(id.ToString(), StringComparison.OrdinalIgnoreCase); }
        public bool IsParentOf(SPContentTypeId id) { return id.IsChildOf(this); }

        public override string ToString() { return _Id ?? "0x"; }
        public override bool Equals(object obj) { return obj is SPContentTypeId && string.Equals(ToString(), obj.ToString(), StringComparison.OrdinalIgnoreCase); }
        public override int GetHashCode() { return ToString().GetHashCode(); }
        public int CompareTo(object obj) { return string.Compare(ToString(), obj.ToString(), StringComparison.OrdinalIgnoreCase); }
        public static bool operator ==(SPContentTypeId a, SPContentTypeId b) { return a.Equals(b); }
        public static bool operator !=(SPContentTypeId a, SPContentTypeId b) { return !a.Equals(b); }
    }

    public static class SPBuiltInContentTypeId
    {
        public static readonly SPContentTypeId Item = new SPContentTypeId("0x01");
        public static readonly SPContentTypeId Document = new SPContentTypeId("0x0101");
        public static readonly SPContentTypeId Event = new SPContentTypeId("0x0102");
        public static readonly SPContentTypeId Link = new SPContentTypeId("0x0105");
        public static readonly SPContentTypeId Task = new SPContentTypeId("0x0108");
        public static readonly SPContentTypeId Announcement = new SPContentTypeId("0x0104");
        public static readonly SPContentTypeId Message = new SPContentTypeId("0x0107");
        public static readonly SPContentTypeId BlogPost = new SPContentTypeId("0x0110");
        public static readonly SPContentTypeId BlogComment = new SPContentTypeId("0x0111");
        public static readonly SPContentTypeId Folder = new SPContentTypeId("0x0120");
        public static readonly SPContentTypeId Discussion = new SPContentTypeId("0x012002");
        public static readonly SPContentTypeId WikiDocument = new SPContentTypeId("0x010108");
    }

    public class SPContentType
    {
        internal SPContentTypeCollection Collection;
        internal readonly List<Guid> FieldIds = new List<Guid>();

        public SPContentType(SPContentTypeId contentTypeId, SPContentTypeCollection contentTypes, string name)
        {
            Id = contentTypeId;
            Collection = contentTypes;
            Name = name;
        }

        public SPContentType(SPContentType parentContentType, SPContentTypeCollection contentTypes, string name)
            : this(new SPContentTypeId(parentContentType.Id + "00" + Guid.NewGuid().ToString("N")), contentTypes, name) { }

        public SPContentTypeId Id { get; internal set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public bool Hidden { get; set; }
        public bool ReadOnly { get; set; }
        public bool Sealed { get; set; }
        public SPList ParentList { get { return Collection == null ? null : Collection.List; } }
        public SPWeb ParentWeb { get { return Collection == null ? null : Collection.Web; } }

        public SPContentType Parent
        {
            get { return Collection.Web.AvailableContentTypes.BestMatchType(Id.Parent); }
        }

        public void Update() { }
        public void Update(bool updateChildren) { }
        public void Delete() { Collection.Data.Remove(this); }

        internal SPContentType Copy(SPContentTypeCollection into, SPContentTypeId id)
        {
            SPContentType copy = (SPContentType)MemberwiseClone();
            copy.Collection = into;
            copy.Id = id;
            return copy;
        }
    }

    public class SPContentTypeCollection : IEnumerable
    {
        internal readonly List<SPContentType> Data;
        internal readonly SPWeb Web;
        internal readonly SPList List;

        internal SPContentTypeCollection(List<SPContentType> data, SPWeb web, SPList list) { Data = data; Web = web; List = list; }

        public int Count { get { return Data.Count; } }
        public SPContentType this[int index] { get { return Data[index]; } }
        public SPContentType this[SPContentTypeId id] { get { return Data.FirstOrDefault(c => c.Id == id); } }
        public SPContentType this[string name] { get { return Data.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); } }

        /// <summary>Adds a content type; a list takes a child of it, as SharePoint does.</summary>
        public SPContentType Add(SPContentType contentType)
        {
            SPContentType added = List == null ? contentType : contentType.Copy(this, new SPContentTypeId(contentType.Id + "00" + Guid.NewGuid().ToString("N")));
            added.Collection = this;
            Data.Add(added);
            if (List != null)
            {
                List.ContentTypesEnabled = List.ContentTypesEnabled || Data.Count > 1;
                SPFieldCollection fields = List.Fields;
                foreach (Guid fieldId in contentType.FieldIds)
                {
                    SPField field = Web.Site.RootWeb.AvailableFields.Cast<SPField>().FirstOrDefault(f => f.Id == fieldId);
                    if (field != null && !fields.Contains(fieldId)) fields.Add(field);
                }
            }
            return added;
        }

        public void Delete(SPContentTypeId id) { Data.RemoveAll(c => c.Id == id); }

        public SPContentTypeId BestMatch(SPContentTypeId id)
        {
            SPContentType match = BestMatchType(id);
            return match == null ? SPContentTypeId.Empty : match.Id;
        }

        internal SPContentType BestMatchType(SPContentTypeId id)
        {
            return Data.Where(c => id.IsChildOf(c.Id)).OrderByDescending(c => c.Id.ToString().Length).FirstOrDefault();
        }

        public IEnumerator GetEnumerator() { return Data.ToList().GetEnumerator(); }
    }

    public enum SPViewScope { Default, Recursive, RecursiveAll, FilesOnly }

    public class SPView
    {
        internal SPListData ListData;
        internal SPWeb Web;

        internal SPView(SPListData list, string title, string url)
        {
            ListData = list;
            Title = title;
            Url = url;
            ID = Guid.NewGuid();
            Query = "";
            RowLimit = 30;
            Paged = true;
            ViewFields = new SPViewFieldCollection();
        }

        public Guid ID { get; private set; }
        public string Title { get; set; }
        /// <summary>The view page's URL, relative to the web.</summary>
        public string Url { get; private set; }
        public string ServerRelativeUrl { get { return (Web == null ? "" : Web.ServerRelativeUrl.TrimEnd('/')) + "/" + Url; } }
        public string Query { get; set; }
        public SPViewFieldCollection ViewFields { get; private set; }
        public uint RowLimit { get; set; }
        public bool Paged { get; set; }
        public bool DefaultView { get; set; }
        public bool Hidden { get; set; }
        public string XslLink { get; set; }
        public SPViewScope Scope { get; set; }
        public SPList ParentList { get { return Web == null ? null : new SPList(Web, ListData); } }
        public string SchemaXml { get { return "<View Name=\"" + ID.ToString("B").ToUpperInvariant() + "\" DisplayName=\"" + Title + "\"><Query>" + Query + "</Query></View>"; } }

        public void Update() { }
        public void Delete() { ListData.Views.Remove(this); }
    }

    public class SPViewFieldCollection : IEnumerable
    {
        private readonly List<string> _Fields = new List<string>();

        public int Count { get { return _Fields.Count; } }
        public string this[int index] { get { return _Fields[index]; } }
        public void Add(string strField) { if (!_Fields.Contains(strField)) _Fields.Add(strField); }
        public void Add(SPField field) { Add(field.InternalName); }
        public void Delete(string strField) { _Fields.Remove(strField); }
        public void DeleteAll() { _Fields.Clear(); }
        public bool Exists(string strField) { return _Fields.Contains(strField); }
        public StringCollection ToStringCollection() { StringCollection names = new StringCollection(); names.AddRange(_Fields.ToArray()); return names; }
        public IEnumerator GetEnumerator() { return _Fields.ToList().GetEnumerator(); }
    }

    public class SPViewCollection : IEnumerable
    {
        private readonly SPList _List;
        internal SPViewCollection(SPList list) { _List = list; }

        internal SPView Bind(SPView view) { if (view != null) view.Web = _List.ParentWeb; return view; }

        public int Count { get { return _List.Data.Views.Count; } }
        public SPView this[int index] { get { return Bind(_List.Data.Views[index]); } }
        public SPView this[Guid guid]
        {
            get
            {
                SPView view = _List.Data.Views.FirstOrDefault(v => v.ID == guid);
                if (view == null) throw new ArgumentException("Value does not fall within the expected range.");
                return Bind(view);
            }
        }
        public SPView this[string strViewName] { get { return Bind(_List.Data.Views.FirstOrDefault(v => v.Title == strViewName)); } }

        public SPView Add(string strViewName, StringCollection strCollViewFields, string strQuery, uint iRowLimit, bool bPaged, bool bMakeViewDefault)
        {
            SPView view = new SPView(_List.Data, strViewName, _List.Data.RootUrl + (_List.BaseType == SPBaseType.DocumentLibrary ? "/Forms/" : "/") + strViewName.Replace(" ", "") + ".aspx")
            {
                Query = strQuery, RowLimit = iRowLimit, Paged = bPaged
            };
            foreach (string field in strCollViewFields) view.ViewFields.Add(field);
            if (bMakeViewDefault) foreach (SPView other in _List.Data.Views) other.DefaultView = false;
            view.DefaultView = bMakeViewDefault;
            _List.Data.Views.Add(view);
            SPListTemplates.AddForm(_List.ParentWeb, _List.Data, view.Url, "AllItems.aspx");
            return Bind(view);
        }

        public void Delete(Guid viewId) { _List.Data.Views.RemoveAll(v => v.ID == viewId); }

        public IEnumerator GetEnumerator() { return _List.Data.Views.ToList().Select(Bind).GetEnumerator(); }
    }
}
