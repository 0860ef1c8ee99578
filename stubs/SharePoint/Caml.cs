// Stand-in for SharePoint's CAML query engine: the Where operators and OrderBy that the parts' queries
// use, over a list (SPQuery) or over the lists of a site (SPSiteDataQuery).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPSiteDataQuery
    {
        public string Lists { get; set; }
        public string Webs { get; set; }
        public string Query { get; set; }
        public string ViewFields { get; set; }
        public uint RowLimit { get; set; }
    }

    internal static class Caml
    {
        private static XElement Parse(string xml, string root)
        {
            return string.IsNullOrWhiteSpace(xml) ? new XElement(root) : XElement.Parse("<" + root + ">" + xml + "</" + root + ">");
        }

        internal static IEnumerable<SPItemData> Run(SPList list, SPQuery query)
        {
            XElement caml = Parse(query.Query, "Query");
            if (caml.Element("Query") != null) caml = caml.Element("Query");
            string scope = "";
            if (!string.IsNullOrEmpty(query.ViewAttributes))
            {
                XElement attributes = XElement.Parse("<View " + query.ViewAttributes + "/>");
                scope = (string)attributes.Attribute("Scope") ?? "";
            }
            string folder = query.Folder != null ? query.Folder.Url : list.Data.RootUrl;
            IEnumerable<SPItemData> items = list.Data.Items.Where(i => InScope(i, folder, scope));
            return Filter(list, items, caml, query.RowLimit);
        }

        private static bool InScope(SPItemData item, string folder, string scope)
        {
            string parent = item.Url.Contains("/") ? item.Url.Substring(0, item.Url.LastIndexOf('/')) : "";
            bool direct = string.Equals(parent, folder, StringComparison.OrdinalIgnoreCase);
            bool under = item.Url.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase);
            switch (scope)
            {
                case "Recursive": return under && item.Type != SPFileSystemObjectType.Folder;
                case "RecursiveAll": return under;
                case "FilesOnly": return direct && item.Type != SPFileSystemObjectType.Folder;
                default: return direct;
            }
        }

        private static IEnumerable<SPItemData> Filter(SPList list, IEnumerable<SPItemData> items, XElement caml, uint rowLimit)
        {
            XElement where = caml.Element("Where");
            List<SPListItem> handles = items.Select(i => new SPListItem(list, i)).ToList();
            if (where != null && where.Elements().Any())
                handles = handles.Where(i => Matches(where.Elements().First(), i)).ToList();
            XElement orderBy = caml.Element("OrderBy");
            if (orderBy != null)
            {
                IOrderedEnumerable<SPListItem> ordered = null;
                foreach (XElement field in orderBy.Elements("FieldRef"))
                {
                    string name = (string)field.Attribute("Name");
                    bool descending = string.Equals((string)field.Attribute("Ascending"), "FALSE", StringComparison.OrdinalIgnoreCase);
                    Func<SPListItem, object> key = i => SortKey(Value(i, name));
                    ordered = ordered == null
                        ? (descending ? handles.OrderByDescending(key, Comparer.Instance) : handles.OrderBy(key, Comparer.Instance))
                        : (descending ? ordered.ThenByDescending(key, Comparer.Instance) : ordered.ThenBy(key, Comparer.Instance));
                }
                if (ordered != null) handles = ordered.ToList();
            }
            IEnumerable<SPItemData> result = handles.Select(i => i.Data);
            return rowLimit > 0 ? result.Take((int)rowLimit) : result;
        }

        private static object Value(SPListItem item, string name)
        {
            try { return item[name]; }
            catch (ArgumentException) { return null; }
        }

        private static object SortKey(object value)
        {
            if (value == null) return null;
            if (value is DateTime || value is int || value is double) return value;
            string text = value.ToString();
            int hash = text.IndexOf(";#");
            double number;
            if (hash > 0 && double.TryParse(text.Substring(0, hash), out number)) return text.Substring(hash + 2);
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
            return text;
        }

        private sealed class Comparer : IComparer<object>
        {
            public static readonly Comparer Instance = new Comparer();
            public int Compare(object x, object y)
            {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                if (x.GetType() == y.GetType() && x is IComparable)
                    return x is string ? string.Compare((string)x, (string)y, StringComparison.OrdinalIgnoreCase) : ((IComparable)x).CompareTo(y);
                return string.Compare(x.ToString(), y.ToString(), StringComparison.OrdinalIgnoreCase);
            }
        }

        private static bool Matches(XElement condition, SPListItem item)
        {
            string op = condition.Name.LocalName;
            if (op == "And") return condition.Elements().All(c => Matches(c, item));
            if (op == "Or") return condition.Elements().Any(c => Matches(c, item));
            XElement fieldRef = condition.Element("FieldRef");
            object raw = Value(item, (string)fieldRef.Attribute("Name"));
            string actual = raw == null ? null : (raw is DateTime ? ((DateTime)raw).ToString("s") : raw.ToString());
            if (op == "IsNull") return string.IsNullOrEmpty(actual);
            if (op == "IsNotNull") return !string.IsNullOrEmpty(actual);
            XElement valueElement = condition.Element("Value");
            string type = (string)valueElement.Attribute("Type") ?? "Text";
            bool byId = string.Equals((string)fieldRef.Attribute("LookupId"), "TRUE", StringComparison.OrdinalIgnoreCase)
                || valueElement.Element("UserID") != null || type == "Integer" && actual != null && actual.Contains(";#");
            string expected = valueElement.Element("UserID") != null ? CurrentUserId(item) : valueElement.Value;
            if (actual != null && actual.Contains(";#"))
                actual = byId ? actual.Substring(0, actual.IndexOf(";#")) : actual.Substring(actual.IndexOf(";#") + 2);
            if (op == "Contains") return actual != null && actual.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
            if (op == "BeginsWith") return actual != null && actual.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
            if (actual == null) return op == "Neq";
            int compared = CompareTyped(actual, expected, type);
            switch (op)
            {
                case "Eq": return compared == 0;
                case "Neq": return compared != 0;
                case "Gt": return compared > 0;
                case "Geq": return compared >= 0;
                case "Lt": return compared < 0;
                case "Leq": return compared <= 0;
            }
            throw new SPException("The CAML operator " + op + " is not known.");
        }

        private static string CurrentUserId(SPListItem item)
        {
            SPUser user = item.Web.CurrentUser;
            return user == null ? "-1" : user.ID.ToString();
        }

        private static int CompareTyped(string actual, string expected, string type)
        {
            double a, b;
            DateTime da, db;
            switch (type)
            {
                case "Integer":
                case "Counter":
                case "Number":
                case "Currency":
                case "Lookup":
                case "User":
                    if (double.TryParse(actual, NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                        && double.TryParse(expected, NumberStyles.Float, CultureInfo.InvariantCulture, out b))
                        return a.CompareTo(b);
                    break;
                case "DateTime":
                    if (DateTime.TryParse(actual, out da) && DateTime.TryParse(expected, out db)) return da.CompareTo(db);
                    break;
                case "Boolean":
                    return (actual == "1" || actual.Equals("true", StringComparison.OrdinalIgnoreCase))
                        .CompareTo(expected == "1" || expected.Equals("true", StringComparison.OrdinalIgnoreCase));
            }
            return string.Compare(actual, expected, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The fields whose site data value is a lookup: "ID;#" and the path without its first slash.</summary>
        private static readonly string[] FileFields = { "FileRef", "FileDirRef", "FileLeafRef" };

        /// <summary>Runs a site data query over the lists of the web (and its subwebs, as Webs asks).</summary>
        internal static DataTable RunSiteData(SPWeb web, SPSiteDataQuery query)
        {
            XElement webs = Parse(query.Webs, "W").Element("Webs");
            string webScope = webs == null ? "" : (string)webs.Attribute("Scope") ?? "";
            IEnumerable<SPWeb> scopeWebs = webScope == "SiteCollection" ? web.Site.AllWebs.Cast<SPWeb>()
                : webScope == "Recursive" ? web.Site.AllWebs.Cast<SPWeb>().Where(w => SPSite.IsUnder(w.Url, web.Url))
                : new[] { web };
            XElement lists = Parse(query.Lists, "L").Element("Lists") ?? new XElement("Lists");
            string baseType = (string)lists.Attribute("BaseType");
            string serverTemplate = (string)lists.Attribute("ServerTemplate");
            List<Guid> ids = lists.Elements("List").Select(l => new Guid((string)l.Attribute("ID"))).ToList();
            List<XElement> viewFields = Parse(query.ViewFields, "V").Elements("FieldRef").ToList();
            XElement caml = Parse(query.Query, "Query");

            DataTable table = new DataTable();
            table.Columns.Add("ListId");
            table.Columns.Add("WebId");
            table.Columns.Add("ID");
            foreach (XElement field in viewFields)
                if (!table.Columns.Contains((string)field.Attribute("Name"))) table.Columns.Add((string)field.Attribute("Name"));
            foreach (SPWeb w in scopeWebs)
            {
                foreach (SPList list in w.Lists)
                {
                    if (ids.Count > 0 ? !ids.Contains(list.ID)
                        : serverTemplate != null ? (int)list.BaseTemplate != int.Parse(serverTemplate)
                        : (int)list.BaseType != (baseType == null ? 0 : int.Parse(baseType)))
                        continue;
                    List<SPItemData> items = list.Data.Items.Where(i => i.Type != SPFileSystemObjectType.Folder).ToList();
                    foreach (SPItemData data in Filter(list, items, caml, 0))
                    {
                        SPListItem item = new SPListItem(list, data);
                        bool complete = true;
                        DataRow row = table.NewRow();
                        row["ListId"] = list.ID.ToString("B").ToUpperInvariant();
                        row["WebId"] = w.ID.ToString("B").ToUpperInvariant();
                        row["ID"] = data.Id.ToString();
                        foreach (XElement field in viewFields)
                        {
                            string name = (string)field.Attribute("Name");
                            object value = Value(item, name);
                            if (value == null && list.Fields.TryFind(name) == null && !string.Equals((string)field.Attribute("Nullable"), "TRUE", StringComparison.OrdinalIgnoreCase))
                                complete = false;
                            row[name] = value == null ? "" : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss")
                                : Array.IndexOf(FileFields, name) >= 0 ? data.Id + ";#" + value.ToString().TrimStart('/') : value.ToString();
                        }
                        if (complete) table.Rows.Add(row);
                        if (query.RowLimit > 0 && table.Rows.Count >= query.RowLimit) return table;
                    }
                }
            }
            return table;
        }
    }

    public sealed partial class SPWeb
    {
        public DataTable GetSiteData(SPSiteDataQuery query) { return Caml.RunSiteData(this, query); }
    }
}
