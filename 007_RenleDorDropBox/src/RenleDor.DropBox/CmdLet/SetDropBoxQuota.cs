/*
 * Stores the per-user DropBox quota, in megabytes, as the farm property "DropBoxMaxFolderSize" and
 * returns the stored text.
 */
using System;
using Microsoft.SharePoint.PowerShell;
using Microsoft.SharePoint.Administration;
using System.Management.Automation;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.CmdLet
{
    public class SetDropBoxQuota : SPNewCmdletBase<string>
    {
        /// <summary>
        /// As a short, the quota can be at most 32767. The event receiver multiplies it by
        /// 1,000,000, so 30 becomes 30,000,000 bytes.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true)]
        public short QuotaInMb { get; set; }

        protected override string CreateDataObject()
        {
            try
            {
                SPPropertyObject<SPFarm>.AddOrUpdateProperty(SPFarm.Local, "DropBoxMaxFolderSize", QuotaInMb.ToString());

                return SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local,"DropBoxMaxFolderSize");
            }
            catch (Exception oEx)
            {
                WriteVerbose(oEx.Message);
                return null;
            }
        }
    }
}
