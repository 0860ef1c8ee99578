// Stand-in for SharePoint's web application runtime (Microsoft.SharePoint.ApplicationRuntime): the
// application that sets up the farm on its first request, takes the login from HTTP Basic
// credentials, answers an access denial with 401 or 403, cancels a thread abort that Response.End left
// pending past its request, and the virtual path provider that serves
// the pages kept in webs and lists, _layouts under every web, file names in any case, and
// SharePoint's page tokens (~masterurl, DynamicMasterPageFile, strong-named Assembly attributes); a
// .svc served under every web's _vti_bin, its path info split off as IIS does, and its operations
// given their request's HttpContext as ASP.NET compatibility mode does (Mono's WCF runs them on
// another thread without it).
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint.ApplicationRuntime
{
    public class SPHttpApplication : HttpApplication
    {
        /// <summary>The site collection owner of the site the front end makes.</summary>
        public const string AdministratorLogin = "contoso\\administrator";
        private static readonly object _lock = new object();

        protected void Application_Start(object sender, EventArgs e)
        {
            HostingEnvironment.RegisterVirtualPathProvider(new SPVirtualPathProvider());
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            Uri url = Request.Url;
            lock (_lock)
                if (SPWebApplication.Lookup(url) == null) CreateFarm(new Uri(url.GetLeftPart(UriPartial.Authority)));
            string path = Request.Path;
            int svc = path.IndexOf(".svc/", StringComparison.OrdinalIgnoreCase);
            if (svc > 0 && Request.FilePath.Length > svc + 4)
            {
                // Mono's rewrite appends the path info it had to the URL: clear that first
                Context.RewritePath(path.Substring(0, svc + 4), "", Request.QueryString.ToString());
                Context.RewritePath(path.Substring(0, svc + 4), path.Substring(svc + 4), Request.QueryString.ToString());
                return;
            }
            if (path.EndsWith("/") && !File.Exists(Request.PhysicalPath))
            {
                SPSiteData site = SPSite.FindSite(url.GetLeftPart(UriPartial.Path));
                if (site != null) Response.Redirect(path + new SPSite(url.GetLeftPart(UriPartial.Path)).OpenWeb().RootFolder.WelcomePage);
                return;
            }
            string resolved = SPVirtualPathProvider.ResolvePhysical(path);
            string extension = Path.GetExtension(path).ToLowerInvariant();
            if (resolved != null && resolved != path && extension != ".aspx" && extension != ".ashx" && extension != ".svc")
                Context.RewritePath(resolved, Request.PathInfo, Request.QueryString.ToString());
        }

        /// <summary>The farm of a new front end: a web application, a team site at its root, the features a team site takes.</summary>
        internal static void CreateFarm(Uri url)
        {
            SPWebApplication app = new SPWebApplicationBuilder(SPFarm.Local) { DefaultZoneUri = url }.Create();
            SPSecurity.RunWithElevatedPrivileges(delegate
            {
                using (SPSite site = app.Sites.Add("/", "Team Site", "", 1033, "STS#0", AdministratorLogin, "Administrator", ""))
                using (SPWeb web = site.OpenWeb())
                {
                    foreach (SPFeatureDefinition definition in SPFeatureDefinition.All.Values.Where(d => d.ActivateOnDefault).OrderBy(d => d.Scope).ToList())
                    {
                        SPFeatureCollection features = definition.Scope == SPFeatureScope.Farm ? SPWebService.ContentService.Features
                            : definition.Scope == SPFeatureScope.WebApplication ? app.Features
                            : definition.Scope == SPFeatureScope.Site ? site.Features : web.Features;
                        try { if (features[definition.Id] == null) features.Add(definition.Id); }
                        catch (Exception ex) { Console.Error.WriteLine("Feature {0} ({1}) was not activated: {2}", definition.DisplayName, definition.Id, ex); }
                    }
                }
            });
        }

        /// <summary>
        /// Cancels a thread abort that Response.End (a redirect, a download) asked for and Mono left pending when the request
        /// ended: it would strike whatever the pooled thread runs next, and a service operation aborted so ends the server.
        /// </summary>
        protected void Application_EndRequest(object sender, EventArgs e)
        {
            if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0) Thread.ResetAbort();
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            IPrincipal user = UserOf(Request.Headers["Authorization"]);
            if (user != null) Context.User = user;
        }

        /// <summary>The user that HTTP Basic credentials name, or null.</summary>
        internal static IPrincipal UserOf(string header)
        {
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            string login = credentials.Contains(":") ? credentials.Substring(0, credentials.IndexOf(':')) : credentials;
            return new GenericPrincipal(new GenericIdentity(login, "Basic"), new string[0]);
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            Exception error = Server.GetLastError();
            while (error != null && !(error is UnauthorizedAccessException) && error.InnerException != null) error = error.InnerException;
            if (!(error is UnauthorizedAccessException)) return;
            Server.ClearError();
            Response.Clear();
            if (User == null || !User.Identity.IsAuthenticated)
            {
                Response.StatusCode = 401;
                Response.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
                Response.Write("401 UNAUTHORIZED");
            }
            else
            {
                Response.StatusCode = 403;
                Response.Write("Access denied. You do not have permission to perform this action or access this resource.");
            }
        }
    }

    public class SPVirtualPathProvider : VirtualPathProvider
    {
        private static readonly string[] MappedFolders = { "/_layouts/", "/_controltemplates/", "/_vti_bin/" };

        /// <summary>The existing physical path that a path means: _layouts and the like under any web, names in any case.</summary>
        internal static string ResolvePhysical(string virtualPath)
        {
            string path = VirtualPathUtility.ToAbsolute(virtualPath);
            foreach (string folder in MappedFolders)
            {
                int at = path.IndexOf(folder, StringComparison.OrdinalIgnoreCase);
                if (at > 0) { path = path.Substring(at); break; }
            }
            string resolved = Resolve(HostingEnvironment.ApplicationPhysicalPath, path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), 0);
            return resolved == null ? null : resolved.Length == 0 ? "/" : resolved;
        }

        /// <summary>The rest of the path under the physical folder: each entry named like the segment in any case
        /// is tried (the exact one first), as if folders whose names differ only in case were one.</summary>
        private static string Resolve(string physical, string[] segments, int index)
        {
            if (index == segments.Length) return "";
            if (!Directory.Exists(physical)) return null;
            foreach (string entry in Directory.GetFileSystemEntries(physical).Where(e => string.Equals(Path.GetFileName(e), segments[index], StringComparison.OrdinalIgnoreCase))
                .OrderBy(e => Path.GetFileName(e) == segments[index] ? 0 : 1))
            {
                string rest = Resolve(entry, segments, index + 1);
                if (rest != null) return "/" + Path.GetFileName(entry) + rest;
            }
            return null;
        }

        private static SPFile FindFile(string virtualPath)
        {
            HttpContext context = HttpContext.Current;
            if (context == null) return null;
            string url = context.Request.Url.GetLeftPart(UriPartial.Authority) + VirtualPathUtility.ToAbsolute(virtualPath);
            SPSiteData site = SPSite.FindSite(url);
            if (site == null) return null;
            SPFile file = new SPSite(url, new SPUserToken(SPSecurity.SystemLogin)).OpenWeb().GetFile(url);
            return file.Exists ? file : null;
        }

        private static bool IsMarkup(string virtualPath)
        {
            string extension = Path.GetExtension(virtualPath).ToLowerInvariant();
            return extension == ".aspx" || extension == ".ascx" || extension == ".master";
        }

        public override bool FileExists(string virtualPath)
        {
            return Previous.FileExists(virtualPath) || ResolvePhysical(virtualPath) != null && IsMarkup(virtualPath) || FindFile(virtualPath) != null;
        }

        public override bool DirectoryExists(string virtualDir)
        {
            string resolved = ResolvePhysical(virtualDir);
            return Previous.DirectoryExists(virtualDir) || resolved != null && Directory.Exists(HostingEnvironment.MapPath(resolved));
        }

        public override VirtualFile GetFile(string virtualPath)
        {
            if (!IsMarkup(virtualPath)) return Previous.GetFile(virtualPath);
            if (Previous.FileExists(virtualPath)) return Previous.GetFile(virtualPath);
            string resolved = ResolvePhysical(virtualPath);
            if (resolved != null) return new MarkupFile(virtualPath, Previous.GetFile(resolved).Open);
            SPFile file = FindFile(virtualPath);
            return file == null ? Previous.GetFile(virtualPath) : new MarkupFile(virtualPath, file.OpenBinaryStream);
        }

        public override CacheDependency GetCacheDependency(string virtualPath, IEnumerable virtualPathDependencies, DateTime utcStart)
        {
            return Previous.FileExists(virtualPath) ? Previous.GetCacheDependency(virtualPath, virtualPathDependencies, utcStart) : null;
        }

        private sealed class MarkupFile : VirtualFile
        {
            private readonly Func<Stream> _Open;
            public MarkupFile(string virtualPath, Func<Stream> open) : base(virtualPath) { _Open = open; }

            public override Stream Open()
            {
                string markup;
                using (StreamReader reader = new StreamReader(_Open())) markup = reader.ReadToEnd();
                markup = markup.Replace("DynamicMasterPageFile=", "MasterPageFile=").Replace("~masterurl/default.master", "~/_layouts/application.master")
                    .Replace("~masterurl/custom.master", "~/_layouts/application.master");
                markup = Regex.Replace(markup, "(%>|</asp:Content>)\\s+(?=<)", "$1").Trim();
                markup = Regex.Replace(markup, "(Assembly|Name)=\"([^\",]+),[^\"]*PublicKeyToken[^\"]*\"", "$1=\"$2\"");
                return new MemoryStream(Encoding.UTF8.GetBytes(markup));
            }
        }
    }
}

namespace Microsoft.SharePoint.ApplicationRuntime
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Configuration;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;

    /// <summary>Serves a .svc under every web's _vti_bin (web.config handler for *.svc): Mono's own factory, given the file's physical path.</summary>
    public class SPServiceHandlerFactory : IHttpHandlerFactory
    {
        private readonly IHttpHandlerFactory _Factory = (IHttpHandlerFactory)Activator.CreateInstance(typeof(ServiceHost).Assembly.GetType("System.ServiceModel.Channels.SvcHttpHandlerFactory"), true);

        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string resolved = SPVirtualPathProvider.ResolvePhysical(url);
            return _Factory.GetHandler(context, requestType, url, resolved == null ? pathTranslated : HostingEnvironment.MapPath(resolved));
        }

        public void ReleaseHandler(IHttpHandler handler) { _Factory.ReleaseHandler(handler); }
    }

    /// <summary>
    /// The endpoint behaviour (web.config behaviour extension "spContext") that gives each operation of a service an
    /// HttpContext of its request, its URL and its Basic user, as ASP.NET compatibility mode does: SPContext comes from it.
    /// A reply without a body is marked so: Mono fails to write an empty body, and that failure ends the server.
    /// </summary>
    public class SPServiceContextBehavior : BehaviorExtensionElement, IEndpointBehavior, IDispatchMessageInspector
    {
        public override Type BehaviorType { get { return typeof(SPServiceContextBehavior); } }
        protected override object CreateBehavior() { return new SPServiceContextBehavior(); }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this); }
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
        public void Validate(ServiceEndpoint endpoint) { }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            Uri url = request.Headers.To;
            object http;
            request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out http);
            HttpContext context = new HttpContext(new HttpRequest("", url.GetLeftPart(UriPartial.Path), url.Query.TrimStart('?')), new HttpResponse(TextWriter.Null));
            IPrincipal user = http == null ? null : SPHttpApplication.UserOf(((HttpRequestMessageProperty)http).Headers["Authorization"]);
            if (user != null) context.User = user;
            HttpContext.Current = context;
            return null;
        }

        /// <summary>Ends the operation's context; a reply without a body (a void operation's) is sent as such.</summary>
        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            HttpContext.Current = null;
            if (reply == null || reply.IsFault) return;
            MessageBuffer copy = reply.CreateBufferedCopy(int.MaxValue);
            reply = copy.CreateMessage();
            using (System.Xml.XmlDictionaryReader body = copy.CreateMessage().GetReaderAtBodyContents())
            {
                body.MoveToContent();
                if (!body.EOF) return;
            }
            object response;
            if (!reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out response))
                reply.Properties.Add(HttpResponseMessageProperty.Name, response = new HttpResponseMessageProperty());
            ((HttpResponseMessageProperty)response).SuppressEntityBody = true;
        }
    }
}
