/*
 * Builds a text report of DropBox storage for each user folder. It walks two folder levels under
 * the root of the given web's "DropBox" list and reads each second-level folder's Title as a byte
 * count. It adds those counts to a running total and emits the whole report as one string.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.PowerShell;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Management.Automation;
using RenleDor.DropBox.Helpers;
using System.Text;

namespace RenleDor.DropBox.CmdLet
{
	[Cmdlet(VerbsCommon.Get, "SPDropBoxUsage")]
    public class GetDropBoxUsage : SPGetCmdletBase<string>
    {
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true)]
        public SPWeb DropBoxWeb { get; set; }

        /// <summary>
        /// Retrieve and output to the pipeline a report of the storage used per user folder
        /// </summary>
        protected override IEnumerable<string> RetrieveDataObjects()
        {
            long totalSize = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("Generating Report\r\n------------------------------------------\r\n");
            try
            {
                foreach (SPFolder parentFolder in DropBoxWeb.Lists["DropBox"].RootFolder.SubFolders)
                {

                    // Skips any first-level folder whose URL contains "Forms" anywhere, such as
                    // the list's forms folder.
                    if (!parentFolder.Url.Contains("Forms"))
                        if (parentFolder.SubFolders.Count > 0)
                        {
                            foreach (SPFolder sub in parentFolder.SubFolders)
                            {
                                // Title holds usage as decimal text, and a null Title throws here,
                                // so the catch below discards the whole report. For example, two
                                // folders holding "1000" and "2500" give a total of 3500.
                                totalSize += Convert.ToInt64(sub.Item["Title"].ToString());
                                sb.AppendFormat("{0} - {1}\r\n", sub.Name, sub.Item["Title"].ToString());
                            }
                        }
                }

                sb.AppendFormat("Total DropBox size is currently {0}", totalSize);
                return new string[] { sb.ToString() };
            }
            catch (Exception oEx)
            {
                WriteVerbose(oEx.Message);
                return null;
            }
        }
    }
}
