// Stand-in for SharePoint's web applications, web service and timer jobs (Microsoft.SharePoint.Administration).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPWebService : SPService
    {
        private static SPWebService _Content, _Administration;
        internal readonly List<SPWebApplication> Applications = new List<SPWebApplication>();
        private SPFeatureCollection _Features;

        private SPWebService(string name) : base(name, SPFarm.Local) { }

        public static SPWebService ContentService { get { return _Content ?? (_Content = new SPWebService("")); } }
        public static SPWebService AdministrationService { get { return ContentService; } }

        public IEnumerable<SPWebApplication> WebApplications { get { return Applications.ToList(); } }
        /// <summary>The farm's features.</summary>
        public SPFeatureCollection Features { get { return _Features ?? (_Features = new SPFeatureCollection(this, SPFeatureScope.Farm)); } }
    }

    /// <summary>Creates a web application for a URL (stand-in: no IIS site is made).</summary>
    public class SPWebApplicationBuilder
    {
        public SPWebApplicationBuilder(SPFarm farm) { }
        public Uri DefaultZoneUri { get; set; }
        public SPWebApplication Create()
        {
            SPWebApplication app = new SPWebApplication(DefaultZoneUri);
            SPWebService.ContentService.Applications.Add(app);
            app.Update();
            return app;
        }
    }

    public class SPAlternateUrl
    {
        public SPAlternateUrl(Uri uri, SPUrlZone zone) { Uri = uri; UrlZone = zone; }
        public Uri Uri { get; private set; }
        public SPUrlZone UrlZone { get; private set; }
        public string IncomingUrl { get { return Uri.GetLeftPart(UriPartial.Authority); } }
    }

    public class SPWebApplication : SPPersistedObject
    {
        private SPFeatureCollection _Features;
        internal readonly List<SPSiteData> SiteList = new List<SPSiteData>();
        internal readonly List<SPJobDefinition> Jobs = new List<SPJobDefinition>();

        internal SPWebApplication(Uri uri) : base("SharePoint - " + uri.Port, SPWebService.ContentService)
        {
            AlternateUrls = new List<SPAlternateUrl> { new SPAlternateUrl(new Uri(uri.GetLeftPart(UriPartial.Authority)), SPUrlZone.Default) };
        }

        public List<SPAlternateUrl> AlternateUrls { get; private set; }
        public virtual bool IsAdministrationWebApplication { get { return false; } }
        public SPSiteCollection Sites { get { return new SPSiteCollection(this); } }
        public IEnumerable<SPJobDefinition> JobDefinitions { get { return Jobs.ToList(); } }
        public SPFeatureCollection Features { get { return _Features ?? (_Features = new SPFeatureCollection(this, SPFeatureScope.WebApplication)); } }
        public SPWebService WebService { get { return SPWebService.ContentService; } }

        public Uri GetResponseUri(SPUrlZone zone) { return AlternateUrls[0].Uri; }

        public static SPWebApplication Lookup(Uri requestUri)
        {
            string authority = requestUri.GetLeftPart(UriPartial.Authority);
            return SPWebService.ContentService.Applications.FirstOrDefault(a => string.Equals(a.AlternateUrls[0].IncomingUrl, authority, StringComparison.OrdinalIgnoreCase));
        }
    }

    public sealed class SPAdministrationWebApplication : SPWebApplication
    {
        private SPAdministrationWebApplication(Uri uri) : base(uri) { }

        /// <summary>Central administration: the first web application stands in for it.</summary>
        public static SPWebApplication Local { get { return SPWebService.ContentService.Applications.FirstOrDefault(); } }
        public override bool IsAdministrationWebApplication { get { return true; } }
    }

    public class SPSchedule { }

    public class SPMinuteSchedule : SPSchedule
    {
        public int BeginSecond { get; set; }
        public int EndSecond { get; set; }
        public int Interval { get; set; }
    }

    public class SPJobDefinition : SPPersistedObject
    {
        public SPJobDefinition() { }

        public SPJobDefinition(string name, SPWebApplication webApplication, SPServer server, SPJobLockType lockType)
            : base(name, webApplication) { LockType = lockType; }

        public SPWebApplication WebApplication { get { return Parent as SPWebApplication; } }
        public SPJobLockType LockType { get; private set; }
        public SPSchedule Schedule { get; set; }
        public string Title { get; set; }
        public DateTime LastRunTime { get; private set; }

        public virtual void Execute(Guid targetInstanceId) { }

        /// <summary>Runs the job at once, as the timer service would.</summary>
        public void RunNow()
        {
            Execute(Guid.Empty);
            LastRunTime = DateTime.Now;
        }

        public override void Update()
        {
            base.Update();
            List<SPJobDefinition> jobs = WebApplication.Jobs;
            jobs.RemoveAll(j => j.Name == Name && j != this);
            if (!jobs.Contains(this)) jobs.Add(this);
        }

        public override void Delete()
        {
            base.Delete();
            WebApplication.Jobs.Remove(this);
        }
    }
}
