using System;
using System.Threading;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace BackEnd.Tests
{
    /// <summary>Site collections in this process's own farm, for what is called through its own entry point.</summary>
    public static class Farm
    {
        private static int _Count;
        private static readonly object _lock = new object();

        /// <summary>A new site collection made from the template, opened as its owner contoso\administrator; the hive is the front end's.</summary>
        public static SPSite NewSite(string template = "STS#0")
        {
            string url = FrontEnd.Url;
            SPWebApplication app;
            lock (_lock)
                app = SPWebApplication.Lookup(new Uri("http://inproc")) ?? new SPWebApplicationBuilder(SPFarm.Local) { DefaultZoneUri = new Uri("http://inproc") }.Create();
            SPSite site = app.Sites.Add("/sites/s" + Interlocked.Increment(ref _Count), "Test", "", 1033, template, "contoso\\administrator", "Administrator", "");
            return As(site, "contoso\\administrator");
        }

        /// <summary>The site opened as the login.</summary>
        public static SPSite As(SPSite site, string login)
        {
            SPUserToken token = null;
            SPSecurity.RunWithElevatedPrivileges(delegate { token = new SPSite(site.Url).RootWeb.EnsureUser(login).UserToken; });
            return new SPSite(site.Url, token);
        }
    }
}
