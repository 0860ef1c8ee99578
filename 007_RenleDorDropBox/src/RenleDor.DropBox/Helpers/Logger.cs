/*
 * Registers a diagnostics service named "DropBoxLogService" for the local farm with one area and
 * two categories. It gives the rest of the code a static LogError call that writes to the ULS
 * trace log through one lazily created shared instance.
 */
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using System.Security;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using RenleDor.DropBox.Resources;

namespace RenleDor.DropBox.Helpers
{
    public class Logger : SPDiagnosticsServiceBase
    {
        #region Properties
        /// <summary>
        /// These names are the keys that LogError looks up; callers pass LOGCATEGORY_DROPBOX or
        /// LOGCATEGORY_FEED.
        /// </summary>
        public const string LOGAREA_DROPBOX = "RenleDorDropBox";
        public const string LOGCATEGORY_DROPBOX = "RenleDorDropBox";
        public const string LOGCATEGORY_FEED = "RenleDorDropBoxActivityFeed";

        static Logger _Current;
        /// <summary>
        /// The instance is built on first access and reused afterwards.
        /// </summary>
        public static Logger Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new Logger();
                }
                return _Current;
            }
        }

        #endregion

        #region Initialization
        /// <summary>
        /// The constructor is private, so instances come only through Current.
        /// </summary>
        private Logger()
            : base("DropBoxLogService", SPFarm.Local)
        {
        }

        protected override IEnumerable<SPDiagnosticsArea> ProvideAreas()
        {
            // Both categories use the Unexpected trace level and the Error event level by default.
            List<SPDiagnosticsArea> areas = new List<SPDiagnosticsArea>
                                                {
                                                    new SPDiagnosticsArea(Logger.LOGAREA_DROPBOX,
                                                                          new List
                                                                              <
                                                                                  SPDiagnosticsCategory>
                                                                              {
                                                                                  new SPDiagnosticsCategory(
                                                                                      Logger.LOGCATEGORY_DROPBOX,
                                                                                      TraceSeverity.Unexpected,
                                                                                      EventSeverity.Error),
                                                                                  new SPDiagnosticsCategory(
                                                                                      Logger.LOGCATEGORY_FEED,
                                                                                      TraceSeverity.Unexpected,
                                                                                      EventSeverity.Error)
                                                                              })
                                                };

            return areas;
        }
        #endregion

        #region Shortcut Methods

        public static void LogError(string cat, string err)
        {
            // The category is looked up by name in the single area, so cat must be one of the two
            // category constants. The trace is written with id 0 at Unexpected, the same level the
            // categories use by default.
            SPDiagnosticsCategory category = Current.Areas[Logger.LOGAREA_DROPBOX].Categories[cat];
            Current.WriteTrace(0, category, TraceSeverity.Unexpected, err);
        }

        #endregion
    }
}
