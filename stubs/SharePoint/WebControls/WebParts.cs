// Stand-in for SharePoint's web part pages (Microsoft.SharePoint.WebPartPages) and the web part types
// of SharePoint Server that the parts read (Business Data and Content Query web parts).
// A page's web parts are kept with its file: their type and [Personalizable] properties (and Title).
// Mono's WebPart cannot render its own frame, so the zone renders each part's contents itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Microsoft.SharePoint.WebPartPages
{
    public class SPLimitedWebPartManager : IDisposable
    {
        private readonly SPWeb _Web;
        private readonly SPFileData _File;

        internal SPLimitedWebPartManager(SPWeb web, SPFileData file) { _Web = web; _File = file; }

        public SPWeb Web { get { return _Web; } }
        public SPLimitedWebPartCollection WebParts { get { return new SPLimitedWebPartCollection(_File.WebParts.OrderBy(p => p.ZoneId).ThenBy(p => p.ZoneIndex).Select(Create).ToList()); } }

        private static IEnumerable<PropertyInfo> Persisted(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                    && (p.Name == "Title" || p.IsDefined(typeof(PersonalizableAttribute), true)));
        }

        internal static WebPart Create(SPWebPartData data)
        {
            WebPart part = (WebPart)Activator.CreateInstance(data.Type);
            part.ID = data.Id;
            foreach (PropertyInfo property in Persisted(data.Type))
            {
                object value;
                if (data.Properties.TryGetValue(property.Name, out value)) property.SetValue(part, value, null);
            }
            return part;
        }

        private static void Capture(WebPart webPart, SPWebPartData data)
        {
            foreach (PropertyInfo property in Persisted(webPart.GetType())) data.Properties[property.Name] = property.GetValue(webPart, null);
        }

        public void AddWebPart(WebPart webPart, string zoneId, int zoneIndex)
        {
            if (string.IsNullOrEmpty(webPart.ID)) webPart.ID = "g_" + Guid.NewGuid().ToString().Replace('-', '_');
            SPWebPartData data = new SPWebPartData { Id = webPart.ID, ZoneId = zoneId, ZoneIndex = zoneIndex, Type = webPart.GetType() };
            Capture(webPart, data);
            _File.WebParts.Add(data);
        }

        /// <summary>Stores the web part's properties on the page.</summary>
        public void SaveChanges(WebPart webPart)
        {
            SPWebPartData data = _File.WebParts.FirstOrDefault(p => p.Id == webPart.ID);
            if (data == null) throw new SPException("The web part " + webPart.ID + " is not on the page.");
            Capture(webPart, data);
        }

        public void DeleteWebPart(WebPart webPart) { _File.WebParts.RemoveAll(p => p.Id == webPart.ID); }

        public void Dispose() { }
    }

    public class SPLimitedWebPartCollection : IEnumerable
    {
        private readonly List<WebPart> _Parts;
        internal SPLimitedWebPartCollection(List<WebPart> parts) { _Parts = parts; }

        public int Count { get { return _Parts.Count; } }
        public WebPart this[int index] { get { return _Parts[index]; } }
        public WebPart this[string storageKey] { get { return _Parts.FirstOrDefault(p => p.ID == storageKey); } }
        public IEnumerator GetEnumerator() { return _Parts.GetEnumerator(); }
    }

    /// <summary>A web part zone: the page's web parts stored for this zone, each in its frame.</summary>
    public class WebPartZone : Control
    {
        public string Title { get; set; }
        public string FrameType { get; set; }
        public string LayoutOrientation { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (WebPart part in PartsOf(ID)) Controls.Add(part);
        }

        /// <summary>The web parts the requested page holds in the zone, in their order.</summary>
        internal static List<WebPart> PartsOf(string zoneId)
        {
            SPFile file = SPContext.Current.File;
            if (!file.Exists) return new List<WebPart>();
            return file.Data.WebParts.Where(p => p.ZoneId == zoneId).OrderBy(p => p.ZoneIndex).Select(SPLimitedWebPartManager.Create).ToList();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"ms-webpartzone\" id=\"{0}\">", ClientID);
            foreach (WebPart part in Controls.OfType<WebPart>()) RenderPart(part, writer);
            writer.Write("</div>");
        }

        internal static readonly MethodInfo RenderContentsMethod = typeof(WebControl).GetMethod("RenderContents", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static void RenderPart(WebPart part, HtmlTextWriter writer)
        {
            writer.Write("<div class=\"ms-WPBody\" id=\"WebPart{0}\"><h3 class=\"ms-WPTitle\">{1}</h3>", part.ID, HttpUtility.HtmlEncode(part.Title));
            RenderContentsMethod.Invoke(part, new object[] { writer });
            writer.Write("</div>");
        }
    }

    /// <summary>A wiki page's content, with the web parts the page holds in place of their markers.</summary>
    public class WikiContent : Control
    {
        private readonly Dictionary<string, WebPart> _Parts = new Dictionary<string, WebPart>();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (WebPart part in WebPartZone.PartsOf("wpz"))
            {
                _Parts[part.ID] = part;
                Controls.Add(part);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            SPListItem item = SPContext.Current.File.Item;
            string content = item == null ? "" : item["WikiField"] as string ?? "";
            int last = 0;
            foreach (Match marker in Regex.Matches(content, "<div class=\"ms-rtestate-read ms-rte-wpbox\"[^>]*><div class=\"ms-rtestate-read ([^\"]+)\"[^>]*></div></div>"))
            {
                writer.Write(content.Substring(last, marker.Index - last));
                WebPart part;
                if (_Parts.TryGetValue(marker.Groups[1].Value, out part)) WebPartZone.RenderPart(part, writer);
                last = marker.Index + marker.Length;
            }
            writer.Write(content.Substring(last));
        }
    }

    public static class WikiEditPage
    {
        /// <summary>Adds the web part to the wiki page and its marker into the page's WikiField at the position.</summary>
        public static void InsertWebPartIntoWikiPage(SPFile wikiFile, WebPart webpart, int position)
        {
            SPLimitedWebPartManager manager = wikiFile.GetLimitedWebPartManager(PersonalizationScope.Shared);
            webpart.ID = "g_" + Guid.NewGuid().ToString().Replace('-', '_');
            manager.AddWebPart(webpart, "wpz", 0);
            SPListItem item = wikiFile.Item;
            string content = item["WikiField"] as string ?? "";
            string marker = "<div class=\"ms-rtestate-read ms-rte-wpbox\" contentEditable=\"false\"><div class=\"ms-rtestate-read " + webpart.ID + "\" id=\"div_" + webpart.ID + "\"></div></div>";
            item["WikiField"] = content.Insert(Math.Min(position, content.Length), marker);
            item.Update();
        }
    }

    public class ListViewWebPart : WebPart
    {
        [Personalizable] public string ListName { get; set; }
        [Personalizable] public string ViewGuid { get; set; }
    }

    public class DataFormWebPart : WebPart
    {
        [Personalizable] public string Xsl { get; set; }
        [Personalizable] public string XslLink { get; set; }
        [Personalizable] public string ParameterBindings { get; set; }
        [Personalizable] public string DataSourcesString { get; set; }
    }

    public class BaseXsltListWebPart : DataFormWebPart
    {
        [Personalizable] public Guid ListId { get; set; }
        [Personalizable] public string ViewGuid { get; set; }
    }

    public class XsltListViewWebPart : BaseXsltListWebPart { }
}

namespace Microsoft.SharePoint.Portal.WebControls
{
    public class BusinessDataWebPart : Microsoft.SharePoint.WebPartPages.DataFormWebPart { }
    public class BusinessDataListWebPart : BusinessDataWebPart { }
    public class BusinessDataDetailsWebPart : BusinessDataWebPart { }
    public class BusinessDataAssociationWebPart : BusinessDataWebPart { }
}

namespace Microsoft.SharePoint.Publishing.WebControls
{
    public class ContentByQueryWebPart : Microsoft.SharePoint.WebPartPages.DataFormWebPart { }
}

namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPartPage : Page { }
}

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>The items of the list view that the page is, in a table of the view's fields.</summary>
    public class ListView : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            SPList list = SPContext.Current.List;
            string page = SPContext.Current.Web.ToWebRelative(SPContext.Current.RequestUrl);
            SPView view = list.Views.Cast<SPView>().FirstOrDefault(v => string.Equals(v.Url, page, StringComparison.OrdinalIgnoreCase)) ?? list.DefaultView;
            List<string> fields = view.ViewFields.Cast<string>().Where(f => list.Fields.TryFind(f) != null || f == "LinkTitle" || f == "LinkFilename").ToList();
            writer.Write("<table class=\"ms-listviewtable\" summary=\"{0}\"><tr>", HttpUtility.HtmlAttributeEncode(list.Title));
            foreach (string field in fields)
            {
                SPField definition = list.Fields.TryFind(field);
                writer.Write("<th class=\"ms-vh2\">{0}</th>", HttpUtility.HtmlEncode(definition != null ? definition.Title : field == "LinkTitle" ? "Title" : "Name"));
            }
            writer.Write("</tr>");
            string folder = Page.Request.QueryString["RootFolder"];
            SPQuery query = new SPQuery { Query = view.Query, ViewAttributes = view.Scope == SPViewScope.Default ? "" : "Scope=\"" + view.Scope + "\"" };
            if (!string.IsNullOrEmpty(folder)) query.Folder = SPContext.Current.Web.GetFolder(folder);
            foreach (SPListItem item in list.GetItems(query))
            {
                writer.Write("<tr class=\"ms-itmhover\" id=\"item{0}\">", item.ID);
                foreach (string field in fields)
                {
                    object value = item[field];
                    string text = value == null ? "" : value.ToString();
                    if (text.Contains(";#")) text = text.Substring(text.IndexOf(";#") + 2);
                    writer.Write("<td class=\"ms-vb2\">{0}</td>", HttpUtility.HtmlEncode(text));
                }
                writer.Write("</tr>");
            }
            writer.Write("</table>");
        }
    }
}
