// Stand-in for SharePoint's utilities (Microsoft.SharePoint.Utilities), navigation, claims and service context.
// The hive (SharePoint's 14 folder) is the front end's web root, or the folder SP_HIVE names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Utilities
{
    [Flags]
    public enum SPRedirectFlags { Default = 0, CheckUrl = 1, Trusted = 2, RelativeToLayoutsPage = 4, UseSource = 8, RelativeToLocalizedLayoutsPage = 16, DoNotEncodeUrl = 32, DoNotEndResponse = 64, Static = 128 }

    public static class SPUtility
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Resources = new Dictionary<string, Dictionary<string, string>>();

        public static string GetGenericSetupPath(string strSubdir)
        {
            string root = Environment.GetEnvironmentVariable("SP_HIVE") ?? HostingEnvironment.ApplicationPhysicalPath ?? AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(root, (strSubdir ?? "").Replace('\\', '/'));
        }

        /// <summary>Loads a type named with its assembly; the assembly is found by its simple name.</summary>
        internal static Type LoadType(string typeAndAssembly)
        {
            string[] parts = typeAndAssembly.Split(',');
            Type type = Type.GetType(parts[0].Trim() + ", " + parts[1].Trim(), false);
            if (type == null) throw new TypeLoadException("Could not load type " + typeAndAssembly);
            return type;
        }

        /// <summary>Reads "$Resources:[File,]Key" from the deployed Resources/File.resx (the language's own file first).</summary>
        public static string GetLocalizedString(string source, string defaultResourceFile, uint language)
        {
            if (source == null || !source.StartsWith("$Resources:")) return source;
            string key = source.Substring("$Resources:".Length).TrimEnd(';');
            string file = defaultResourceFile;
            if (key.Contains(","))
            {
                file = key.Substring(0, key.IndexOf(','));
                key = key.Substring(key.IndexOf(',') + 1);
            }
            string culture = new System.Globalization.CultureInfo((int)language).Name;
            foreach (string name in new[] { file + "." + culture, file })
            {
                string value;
                if (ReadResources(name).TryGetValue(key, out value)) return value;
            }
            return source;
        }

        private static Dictionary<string, string> ReadResources(string name)
        {
            lock (Resources)
            {
                Dictionary<string, string> values;
                if (!Resources.TryGetValue(name, out values))
                {
                    string path = Path.Combine(GetGenericSetupPath("Resources"), name + ".resx");
                    values = File.Exists(path)
                        ? XDocument.Load(path).Root.Elements("data").ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"))
                        : new Dictionary<string, string>();
                    Resources[name] = values;
                }
                return values;
            }
        }

        public static bool Redirect(string url, SPRedirectFlags flags, HttpContext context)
        {
            context.Response.Redirect(url, (flags & SPRedirectFlags.DoNotEndResponse) == 0);
            return true;
        }

        public static bool Redirect(string url, SPRedirectFlags flags, HttpContext context, string queryString)
        {
            return Redirect(string.IsNullOrEmpty(queryString) ? url : url + "?" + queryString, flags, context);
        }

        public static string ConcatUrls(string firstPart, string secondPart) { return firstPart.TrimEnd('/') + "/" + secondPart.TrimStart('/'); }

        public static void TransferToErrorPage(string message) { throw new SPException(message); }

        public static void HandleAccessDenied(Exception ex) { throw new UnauthorizedAccessException(ex.Message, ex); }

        private static readonly byte[] DigestKey = Guid.NewGuid().ToByteArray();

        /// <summary>The request digest of the user the code runs as, which the FormDigest control puts in a page's form.</summary>
        internal static string FormDigest()
        {
            using (System.Security.Cryptography.HMACSHA256 mac = new System.Security.Cryptography.HMACSHA256(DigestKey))
                return "0x" + BitConverter.ToString(mac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(SPSecurity.AmbientLogin ?? ""))).Replace("-", "");
        }

        /// <summary>True when the request is a post carrying the user's request digest (__REQUESTDIGEST).</summary>
        public static bool ValidateFormDigest()
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.HttpMethod == "POST" && request.Form["__REQUESTDIGEST"] == FormDigest();
        }
    }

    public static class SPHttpUtility
    {
        public static string HtmlEncode(string html) { return HttpUtility.HtmlEncode(html); }
        public static string HtmlDecode(string html) { return HttpUtility.HtmlDecode(html); }
        public static string UrlKeyValueEncode(string keyOrValueToEncode) { return HttpUtility.UrlEncode(keyOrValueToEncode); }
        public static string UrlPathEncode(string urlToEncode, bool allowHashParameter) { return HttpUtility.UrlPathEncode(urlToEncode); }
        public static string EcmaScriptStringLiteralEncode(string scriptLiteralToEncode) { return HttpUtility.JavaScriptStringEncode(scriptLiteralToEncode); }
    }

    public static class SPEncode
    {
        public static string HtmlEncode(string str) { return HttpUtility.HtmlEncode(str); }
        public static string UrlEncode(string str) { return HttpUtility.UrlEncode(str); }
    }
}

namespace Microsoft.SharePoint.Navigation
{
    public class SPNavigationNode
    {
        internal SPNavigationNodeCollection Owner;
        public SPNavigationNode(string title, string url) : this(title, url, false) { }
        public SPNavigationNode(string title, string url, bool isExternal) { Title = title; Url = url; IsExternal = isExternal; Children = new SPNavigationNodeCollection(); }

        public string Title { get; set; }
        public string Url { get; set; }
        public bool IsExternal { get; private set; }
        public SPNavigationNodeCollection Children { get; private set; }
        public void Update() { }
        public void Delete() { if (Owner != null) Owner.Nodes.Remove(this); }
    }

    public class SPNavigationNodeCollection : IEnumerable
    {
        internal readonly List<SPNavigationNode> Nodes = new List<SPNavigationNode>();
        public int Count { get { return Nodes.Count; } }
        public SPNavigationNode this[int index] { get { return Nodes[index]; } }
        public SPNavigationNode AddAsLast(SPNavigationNode node) { node.Owner = this; Nodes.Add(node); return node; }
        public SPNavigationNode AddAsFirst(SPNavigationNode node) { node.Owner = this; Nodes.Insert(0, node); return node; }
        public void Delete(SPNavigationNode node) { Nodes.Remove(node); }
        public IEnumerator GetEnumerator() { return Nodes.ToList().GetEnumerator(); }
    }

    public class SPNavigation
    {
        private readonly SPWebData _Web;
        internal SPNavigation(SPWebData web) { _Web = web; }
        public SPNavigationNodeCollection QuickLaunch { get { return _Web.QuickLaunch; } }
        public SPNavigationNodeCollection TopNavigationBar { get { return _Web.TopNavigationBar; } }
    }
}

namespace Microsoft.SharePoint.Administration.Claims
{
    public class SPClaim
    {
        internal SPClaim(string value) { Value = value; }
        public string Value { get; private set; }
    }

    /// <summary>Claims: an encoded login is "i:0#.w|domain\name".</summary>
    public class SPClaimProviderManager
    {
        private static readonly SPClaimProviderManager _Local = new SPClaimProviderManager();
        public static SPClaimProviderManager Local { get { return _Local; } }

        public static bool IsEncodedClaim(string value) { return value != null && value.StartsWith("i:") && value.Contains("|"); }

        public SPClaim DecodeClaim(string encodedValue) { return new SPClaim(encodedValue.Substring(encodedValue.IndexOf('|') + 1)); }
    }
}

namespace Microsoft.SharePoint
{
    public sealed class SPServiceContext
    {
        private SPServiceContext(SPSite site) { Site = site; }
        internal SPSite Site { get; private set; }
        public static SPServiceContext GetContext(SPSite site) { return new SPServiceContext(site); }
        public static SPServiceContext Current { get { return SPContext.Current == null ? null : new SPServiceContext(SPContext.Current.Site); } }
    }
}
