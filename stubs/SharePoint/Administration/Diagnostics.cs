// Stand-in for SharePoint's diagnostics logging (ULS: Microsoft.SharePoint.Administration.SPDiagnosticsServiceBase):
// a logging service names its areas and their categories; a trace is a tab-separated line (time,
// process, area, category, id, level, message) appended to <machine>-<date>.log in the hive's LOGS folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint.Administration
{
    public enum TraceSeverity { None = 0, Unexpected = 10, Monitorable = 15, High = 20, Medium = 50, Verbose = 100, VerboseEx = 200 }
    public enum EventSeverity { None = 0, ErrorCritical = 30, Error = 40, Warning = 50, Information = 80, Verbose = 100 }

    public class SPDiagnosticsCategory
    {
        public SPDiagnosticsCategory(string name, TraceSeverity traceDefault, EventSeverity eventDefault)
        {
            Name = name;
            TraceSeverity = traceDefault;
            EventSeverity = eventDefault;
        }

        public string Name { get; private set; }
        public TraceSeverity TraceSeverity { get; set; }
        public EventSeverity EventSeverity { get; set; }
        public SPDiagnosticsArea Area { get; internal set; }
    }

    public class SPDiagnosticsCategoryCollection : List<SPDiagnosticsCategory>
    {
        public SPDiagnosticsCategory this[string name] { get { return this.FirstOrDefault(c => c.Name == name); } }
    }

    public class SPDiagnosticsArea
    {
        public SPDiagnosticsArea(string name, IEnumerable<SPDiagnosticsCategory> categories)
        {
            Name = name;
            Categories = new SPDiagnosticsCategoryCollection();
            foreach (SPDiagnosticsCategory category in categories)
            {
                category.Area = this;
                Categories.Add(category);
            }
        }

        public string Name { get; private set; }
        public SPDiagnosticsCategoryCollection Categories { get; private set; }
    }

    public class SPDiagnosticsAreaCollection : List<SPDiagnosticsArea>
    {
        public SPDiagnosticsArea this[string name] { get { return this.FirstOrDefault(a => a.Name == name); } }
    }

    public abstract class SPDiagnosticsServiceBase : SPService
    {
        private static readonly object _lock = new object();
        private SPDiagnosticsAreaCollection _Areas;

        protected SPDiagnosticsServiceBase(string name, SPFarm farm) : base(name, farm) { }

        protected abstract IEnumerable<SPDiagnosticsArea> ProvideAreas();

        public SPDiagnosticsAreaCollection Areas
        {
            get
            {
                if (_Areas == null) { _Areas = new SPDiagnosticsAreaCollection(); _Areas.AddRange(ProvideAreas()); }
                return _Areas;
            }
        }

        /// <summary>Appends the trace to today's log file under the hive's LOGS folder.</summary>
        public void WriteTrace(uint id, SPDiagnosticsCategory category, TraceSeverity severity, string output, params object[] data)
        {
            string message = data == null || data.Length == 0 ? output : string.Format(output, data);
            string folder = SPUtility.GetGenericSetupPath("LOGS");
            string line = string.Join("\t", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.ff"), Process.GetCurrentProcess().ProcessName,
                category.Area == null ? "" : category.Area.Name, category.Name, id.ToString("x4"), severity.ToString(), message);
            lock (_lock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, Environment.MachineName + "-" + DateTime.Now.ToString("yyyyMMdd") + ".log"), line + Environment.NewLine);
            }
        }
    }
}
