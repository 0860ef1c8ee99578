/*
 * Stores the given text in the farm property "ValidExtensions" and returns the value read back
 * from the farm. The item event receiver treats that text as a list of blocked extensions and
 * matches it by substring.
 */
using System;
using System.Management.Automation;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.PowerShell;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.CmdLet
{
    public class SetDropBoxForbiddenExtensions : SPNewCmdletBase<string>
    {
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true)]
        public string Extensions { get; set; }

        protected override string CreateDataObject()
        {
            try
            {
                SPPropertyObject<SPFarm>.AddOrUpdateProperty(SPFarm.Local, "ValidExtensions", Extensions);

                // Reading the value back shows what was persisted, not only what was passed in.
                return SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local,"ValidExtensions");
            }
            catch (Exception oEx)
            {
                WriteVerbose(oEx.Message);
                return null;
            }
        }
    }
}
