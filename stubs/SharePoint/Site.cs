// Stand-in for SharePoint's site collections and webs (Microsoft.SharePoint.SPSite, SPWeb, SPSecurity, SPContext).
// An SPSite is opened as a user: the token it is given, else the system account inside
// RunWithElevatedPrivileges, else the request's login (anonymous when there is none).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;

namespace Microsoft.SharePoint
{
    public sealed class SPUserToken
    {
        internal SPUserToken(string login) { Login = login; }
        internal string Login { get; private set; }
    }

    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();
        internal const string SystemLogin = "SHAREPOINT\\system";
        [ThreadStatic] private static int _Elevated;

        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            _Elevated++;
            try { secureCode(); }
            finally { _Elevated--; }
        }

        /// <summary>The login code runs as when it opens a site without a token.</summary>
        internal static string AmbientLogin
        {
            get
            {
                if (_Elevated > 0) return SystemLogin;
                HttpContext context = HttpContext.Current;
                if (context != null && context.User != null && context.User.Identity.IsAuthenticated)
                    return context.User.Identity.Name;
                return null;
            }
        }
    }

    public class SPException : Exception
    {
        public SPException() { }
        public SPException(string message) : base(message) { }
        public SPException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class SPSite : IDisposable
    {
        internal readonly SPSiteData Data;
        internal readonly string Login;
        private readonly string _OpenedUrl;

        public SPSite(string requestUrl) : this(requestUrl, (SPUserToken)null) { }

        public SPSite(string requestUrl, SPUserToken userToken)
        {
            Data = FindSite(requestUrl);
            if (Data == null)
                throw new FileNotFoundException(string.Format("The Web application at {0} could not be found.", requestUrl));
            _OpenedUrl = requestUrl;
            Login = userToken != null ? userToken.Login : SPSecurity.AmbientLogin;
        }

        public SPSite(Guid id) : this(id, null) { }

        public SPSite(Guid id, SPUserToken userToken)
            : this(AllSites().First(s => s.Id == id).Url, userToken) { }

        internal SPSite(SPSiteData data, string login) { Data = data; Login = login; _OpenedUrl = data.Url; }

        internal static IEnumerable<SPSiteData> AllSites()
        {
            return SPWebService.ContentService.Applications.SelectMany(a => a.SiteList);
        }

        internal static bool IsUnder(string url, string prefix)
        {
            return url.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                && (url.Length == prefix.Length || url[prefix.Length] == '/' || url[prefix.Length] == '?');
        }

        internal static SPSiteData FindSite(string url)
        {
            url = Uri.UnescapeDataString(url ?? "");
            return AllSites().Where(s => IsUnder(url, s.Url)).OrderByDescending(s => s.Url.Length).FirstOrDefault();
        }

        public Guid ID { get { return Data.Id; } }
        public string Url { get { return Data.Url; } }
        public string ServerRelativeUrl { get { string path = new Uri(Data.Url).AbsolutePath; return path; } }
        public int Port { get { return new Uri(Data.Url).Port; } }
        public string Protocol { get { return new Uri(Data.Url).Scheme + ":"; } }
        public string HostName { get { return new Uri(Data.Url).Host; } }
        public SPWebApplication WebApplication { get { return Data.WebApplication; } }
        public SPWeb RootWeb { get { return new SPWeb(this, Data.RootWeb); } }
        public SPWebCollection AllWebs { get { return new SPWebCollection(this, Data.Webs); } }
        public SPFeatureCollection Features { get { return new SPFeatureCollection(this, SPFeatureScope.Site); } }
        public SPUserToken UserToken { get { return Login == null ? null : new SPUserToken(Login); } }
        public SPUserToken SystemAccount { get { return new SPUserToken(SPSecurity.SystemLogin); } }
        public SPUser Owner { get { return Data.Users.FirstOrDefault(u => u.IsSiteAdmin && u.LoginName != SPSecurity.SystemLogin); } }

        /// <summary>Opens the web that the URL this site was opened with points into.</summary>
        public SPWeb OpenWeb()
        {
            string url = Uri.UnescapeDataString(_OpenedUrl);
            SPWebData web = Data.Webs.Where(w => IsUnder(url, SPWeb.UrlOf(w))).OrderByDescending(w => SPWeb.UrlOf(w).Length).First();
            return new SPWeb(this, web);
        }

        public SPWeb OpenWeb(string strUrl)
        {
            string relative = strUrl.Trim('/');
            string sitePath = ServerRelativeUrl.Trim('/');
            if (strUrl.StartsWith("/") && sitePath.Length > 0)
                relative = relative.Substring(Math.Min(relative.Length, sitePath.Length)).Trim('/');
            SPWebData web = Data.Webs.FirstOrDefault(w => string.Equals(w.RelativeUrl, relative, StringComparison.OrdinalIgnoreCase));
            if (web == null) throw new FileNotFoundException("There is no Web named \"" + strUrl + "\".");
            return new SPWeb(this, web);
        }

        public SPWeb OpenWeb(Guid gWebId) { return new SPWeb(this, Data.Webs.First(w => w.Id == gWebId)); }

        public void Dispose() { }
        public void Close() { }
    }

    public class SPSiteCollection : IEnumerable<SPSite>
    {
        private readonly SPWebApplication _App;
        internal SPSiteCollection(SPWebApplication app) { _App = app; }

        public int Count { get { return _App.SiteList.Count; } }
        public SPSite this[int index] { get { return new SPSite(_App.SiteList[index], SPSecurity.AmbientLogin); } }
        public SPSite this[string strSiteName] { get { return new SPSite(_App.AlternateUrls[0].IncomingUrl + "/" + strSiteName.TrimStart('/')); } }

        public SPSite Add(string siteUrl, string ownerLogin, string ownerEmail)
        {
            return Add(siteUrl, "", "", 1033, "STS#0", ownerLogin, ownerLogin, ownerEmail);
        }

        /// <summary>Creates a site collection with its root web made from the template.</summary>
        public SPSite Add(string siteUrl, string title, string description, uint nLCID, string webTemplate, string ownerLogin, string ownerName, string ownerEmail)
        {
            string url = siteUrl.StartsWith("http") ? siteUrl.TrimEnd('/') : (_App.AlternateUrls[0].IncomingUrl + "/" + siteUrl.Trim('/')).TrimEnd('/');
            SPSiteData data = new SPSiteData { Url = url, WebApplication = _App };
            _App.SiteList.Add(data);
            SPWebData root = new SPWebData { Site = data, Title = title, Description = description, Language = nLCID };
            data.Webs.Add(root);
            SPSite site = new SPSite(data, SPSecurity.SystemLogin);
            SPUser owner = site.RootWeb.EnsureUser(ownerLogin);
            owner.Name = ownerName;
            owner.Email = ownerEmail;
            owner.IsSiteAdmin = true;
            SPWeb web = site.RootWeb;
            web.Provision();
            if (!string.IsNullOrEmpty(webTemplate)) web.ApplyWebTemplate(webTemplate);
            return new SPSite(url);
        }

        public void Delete(string strSiteUrl) { _App.SiteList.RemoveAll(s => SPSite.IsUnder(s.Url, strSiteUrl) && s.Url.Length == strSiteUrl.TrimEnd('/').Length); }

        public IEnumerator<SPSite> GetEnumerator() { return _App.SiteList.ToList().Select(s => new SPSite(s, SPSecurity.AmbientLogin)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SPWebCollection : IEnumerable<SPWeb>
    {
        private readonly SPSite _Site;
        private readonly IList<SPWebData> _Webs;
        private readonly SPWebData _Parent;

        internal SPWebCollection(SPSite site, IList<SPWebData> webs, SPWebData parent = null) { _Site = site; _Webs = webs; _Parent = parent; }

        public int Count { get { return _Webs.Count; } }
        public SPWeb this[int index] { get { return new SPWeb(_Site, _Webs[index]); } }
        public SPWeb this[string strUrl] { get { return _Site.OpenWeb(_Parent == null ? strUrl : (_Parent.RelativeUrl + "/" + strUrl).Trim('/')); } }

        /// <summary>Creates a subweb of the web this collection belongs to, made from the template.</summary>
        public SPWeb Add(string strWebUrl, string strTitle, string strDescription, uint nLCID, string strWebTemplate, bool useUniquePermissions, bool bConvertIfThere)
        {
            SPWebData parent = _Parent ?? _Site.Data.RootWeb;
            SPWebData data = new SPWebData
            {
                Site = _Site.Data, Parent = parent, Title = strTitle, Description = strDescription, Language = nLCID,
                RelativeUrl = (parent.RelativeUrl + "/" + strWebUrl.Trim('/')).Trim('/')
            };
            _Site.Data.Webs.Add(data);
            SPWeb web = new SPWeb(_Site, data);
            web.Provision();
            if (!string.IsNullOrEmpty(strWebTemplate)) web.ApplyWebTemplate(strWebTemplate);
            return web;
        }

        public IEnumerator<SPWeb> GetEnumerator() { return _Webs.ToList().Select(w => new SPWeb(_Site, w)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public sealed partial class SPWeb : SPSecurableObject, IDisposable
    {
        internal readonly SPSite SiteHandle;
        internal readonly SPWebData Data;

        internal SPWeb(SPSite site, SPWebData data) { SiteHandle = site; Data = data; }

        internal static string UrlOf(SPWebData web)
        {
            return web.RelativeUrl.Length == 0 ? web.Site.Url : web.Site.Url + "/" + web.RelativeUrl;
        }

        internal override SPSecurableData Security { get { return Data.Security; } }
        internal override SPSecurableObject SecurityParent { get { return Data.Parent == null ? null : new SPWeb(SiteHandle, Data.Parent); } }
        internal override SPWeb SecurityWeb { get { return this; } }

        public Guid ID { get { return Data.Id; } }
        public string Url { get { return UrlOf(Data); } }
        public string ServerRelativeUrl
        {
            get { string path = new Uri(Url).AbsolutePath; return path.Length > 1 ? path.TrimEnd('/') : path; }
        }
        public string Title { get { return Data.Title; } set { Data.Title = value; } }
        public string Name { get { return Data.RelativeUrl.Split('/').Last(); } }
        public string Description { get { return Data.Description; } set { Data.Description = value; } }
        public uint Language { get { return Data.Language; } }
        public System.Globalization.CultureInfo Locale { get { return new System.Globalization.CultureInfo((int)Data.Language); } }
        public SPSite Site { get { return SiteHandle; } }
        public SPWeb ParentWeb { get { return Data.Parent == null ? null : new SPWeb(SiteHandle, Data.Parent); } }
        public bool IsRootWeb { get { return Data.Parent == null; } }
        public string WebTemplate { get { return Data.WebTemplate; } }
        public int WebTemplateId { get { return Data.WebTemplateId; } }
        public int Configuration { get { return Data.Configuration; } }
        public bool AllowUnsafeUpdates { get; set; }
        public bool AllowAnonymousAccess { get { return Data.AllowAnonymousAccess; } set { Data.AllowAnonymousAccess = value; } }
        public SPPropertyBag Properties { get { return Data.Properties; } }
        public Hashtable AllProperties { get { return Data.AllProperties; } }
        public SPListCollection Lists { get { return new SPListCollection(this); } }
        public SPWebCollection Webs { get { return new SPWebCollection(SiteHandle, SiteHandle.Data.Webs.Where(w => w.Parent == Data).ToList(), Data); } }
        public SPFieldCollection Fields { get { return new SPFieldCollection(Data.Fields, this, null); } }
        public SPFieldCollection AvailableFields
        {
            get
            {
                SPFieldCollectionData all = new SPFieldCollectionData();
                for (SPWebData w = Data; w != null; w = w.Parent) all.Fields.AddRange(w.Fields.Fields);
                return new SPFieldCollection(all, this, null);
            }
        }
        public SPContentTypeCollection ContentTypes { get { return new SPContentTypeCollection(Data.ContentTypes, this, null); } }
        public SPContentTypeCollection AvailableContentTypes
        {
            get
            {
                List<SPContentType> all = new List<SPContentType>();
                for (SPWebData w = Data; w != null; w = w.Parent) all.AddRange(w.ContentTypes);
                return new SPContentTypeCollection(all, this, null);
            }
        }
        public SPFeatureCollection Features { get { return new SPFeatureCollection(this, SPFeatureScope.Web); } }
        public SPNavigation Navigation { get { return new SPNavigation(Data); } }
        public SPFolder RootFolder { get { return new SPFolder(this, ""); } }
        public SPUser Author { get { return SiteHandle.Owner; } }

        public SPUser CurrentUser { get { return SiteHandle.Login == null ? null : EnsureUser(SiteHandle.Login); } }
        public SPUserCollection AllUsers { get { return new SPUserCollection(this, SiteHandle.Data.Users); } }
        public SPUserCollection SiteUsers { get { return AllUsers; } }
        public SPUserCollection Users { get { return AllUsers; } }
        public SPGroupCollection Groups { get { return new SPGroupCollection(this); } }
        public SPGroupCollection SiteGroups { get { return new SPGroupCollection(this); } }
        public SPRoleDefinitionCollection RoleDefinitions { get { return new SPRoleDefinitionCollection(); } }

        /// <summary>Adds the login to the site's users when it is not there yet.</summary>
        public SPUser EnsureUser(string logonName)
        {
            List<SPUser> users = SiteHandle.Data.Users;
            lock (users)
            {
                SPUser user = users.FirstOrDefault(u => string.Equals(u.LoginName, logonName, StringComparison.OrdinalIgnoreCase));
                if (user == null)
                {
                    user = new SPUser(SiteHandle.Data, users.Count == 0 ? 1 : users.Max(u => u.ID) + 1, logonName);
                    users.Add(user);
                }
                return user;
            }
        }

        public void Update() { }
        public void Dispose() { }
        public void Close() { }

        public void Delete()
        {
            SiteHandle.Data.Webs.RemoveAll(w => w == Data || IsUnder(w, Data));
        }

        private static bool IsUnder(SPWebData web, SPWebData ancestor)
        {
            for (SPWebData w = web.Parent; w != null; w = w.Parent) if (w == ancestor) return true;
            return false;
        }

        /// <summary>Turns a URL (absolute, server-relative or web-relative) into one relative to this web.</summary>
        internal string ToWebRelative(string url)
        {
            url = Uri.UnescapeDataString(url ?? "");
            int query = url.IndexOf('?');
            if (query >= 0) url = url.Substring(0, query);
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                if (SPSite.IsUnder(url, Url)) return url.Substring(Url.Length).Trim('/');
                url = new Uri(url).AbsolutePath;
            }
            if (url.StartsWith("/"))
            {
                string path = ServerRelativeUrl.TrimEnd('/');
                if (SPSite.IsUnder(url, path)) url = url.Substring(path.Length);
            }
            return url.Trim('/');
        }

        internal string ToServerRelative(string webRelative)
        {
            return ServerRelativeUrl.TrimEnd('/') + "/" + webRelative;
        }

        public SPFile GetFile(string strUrl) { return new SPFile(this, ToWebRelative(strUrl)); }
        public SPFile GetFile(Guid uniqueId)
        {
            SPFileData file = Data.Files.Values.First(f => f.Item != null && f.Item.UniqueId == uniqueId);
            return new SPFile(this, file.Url);
        }
        public SPFolder GetFolder(string strUrl) { return new SPFolder(this, ToWebRelative(strUrl)); }

        public SPList GetListFromUrl(string pageUrl)
        {
            SPList list = FindListByUrl(ToWebRelative(pageUrl));
            if (list == null) throw new FileNotFoundException("No list at " + pageUrl);
            return list;
        }
        public SPList GetList(string strUrl) { return GetListFromUrl(strUrl); }

        internal SPList FindListByUrl(string webRelative)
        {
            SPListData list = Data.Lists.Where(l => SPSite.IsUnder(webRelative, l.RootUrl)).OrderByDescending(l => l.RootUrl.Length).FirstOrDefault();
            return list == null ? null : new SPList(this, list);
        }

        public SPListCollection GetListsOfType(SPBaseType baseType)
        {
            return new SPListCollection(this, Data.Lists.Where(l => l.BaseType == baseType).ToList());
        }

        public SPLimitedWebPartManager GetLimitedWebPartManager(string strUrl, System.Web.UI.WebControls.WebParts.PersonalizationScope scope)
        {
            return GetFile(strUrl).GetLimitedWebPartManager(scope);
        }

        public bool DoesUserHavePermissions(string login, SPBasePermissions permissionMask)
        {
            return HasPermissions(login, permissionMask);
        }

        /// <summary>Runs the Batch of Method elements (Cmd Delete on a SetList's item ID).</summary>
        public string ProcessBatchData(string strBatchData)
        {
            System.Xml.Linq.XDocument batch = System.Xml.Linq.XDocument.Parse(strBatchData);
            foreach (System.Xml.Linq.XElement method in batch.Root.Elements("Method"))
            {
                SPList list = Lists[new Guid(method.Element("SetList").Value)];
                Func<string, string> var = name => method.Elements("SetVar").Where(v => (string)v.Attribute("Name") == name).Select(v => v.Value).FirstOrDefault();
                if (var("Cmd") == "Delete") list.GetItemById(int.Parse(var("ID"))).Delete();
            }
            return "<Results/>";
        }

        public override string ToString() { return Url; }
    }

    public class SPContext
    {
        private const string ItemKey = "Microsoft.SharePoint.SPContext";
        private readonly HttpContext _Context;
        private SPSite _Site;
        private SPWeb _Web;
        private SPList _List;
        private bool _ListFound;
        private SPListItem _Item;
        private SPFormContext _FormContext;

        private SPContext(HttpContext context) { _Context = context; }

        /// <summary>The context of the current request: the site and web of its URL, the list and item it names.</summary>
        public static SPContext Current
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null) return null;
                SPContext current = context.Items[ItemKey] as SPContext;
                if (current == null) context.Items[ItemKey] = current = new SPContext(context);
                return current;
            }
        }

        internal string RequestUrl { get { return _Context.Request.Url.GetLeftPart(UriPartial.Path); } }

        public SPSite Site { get { return _Site ?? (_Site = new SPSite(RequestUrl)); } }
        public SPWeb Web { get { return _Web ?? (_Web = Site.OpenWeb()); } }

        public SPList List
        {
            get
            {
                if (!_ListFound)
                {
                    _ListFound = true;
                    string listId = _Context.Request.QueryString["List"];
                    Guid id;
                    if (listId != null && Guid.TryParse(listId, out id))
                        _List = Web.Lists.Cast<SPList>().FirstOrDefault(l => l.ID == id);
                    if (_List == null)
                        _List = Web.FindListByUrl(Web.ToWebRelative(RequestUrl));
                }
                return _List;
            }
        }

        public Guid ListId { get { return List == null ? Guid.Empty : List.ID; } }

        public int ItemId
        {
            get { int id; return int.TryParse(_Context.Request.QueryString["ID"], out id) ? id : 0; }
        }

        public SPListItem ListItem
        {
            get
            {
                if (_Item == null && List != null)
                    _Item = ItemId > 0 ? List.GetItemById(ItemId) : List.Items.Add();
                return _Item;
            }
        }

        public SPItem Item { get { return ListItem; } }
        public SPFile File { get { return Web.GetFile(RequestUrl); } }

        public SPFormContext FormContext { get { return _FormContext ?? (_FormContext = new SPFormContext(_Context.Request.Url.AbsolutePath)); } }

        public static SPContext GetContext(HttpContext context) { return Current; }
    }
}
