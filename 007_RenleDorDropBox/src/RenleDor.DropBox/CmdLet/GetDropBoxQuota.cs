/*
 * Reports the farm-wide DropBox quota by reading the farm property "DropBoxMaxFolderSize", which
 * holds megabytes as text, and emitting it as a single pipeline string.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.PowerShell;
using Microsoft.SharePoint.Administration;
using System.Management.Automation;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.CmdLet
{
    public class GetDropBoxQuota : SPGetCmdletBase<string>
    {
        protected override IEnumerable<string> RetrieveDataObjects()
        {
            try
            {
                return new string[]{SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, "DropBoxMaxFolderSize")};
            }
            catch (Exception oEx)
            {
                // A failure is only written to the verbose stream, and returning null emits
                // nothing.
                WriteVerbose(oEx.Message);
                return null;
            }
        }
    }
}
