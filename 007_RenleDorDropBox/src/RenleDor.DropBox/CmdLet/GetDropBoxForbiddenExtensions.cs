/*
 * PowerShell get cmdlet that reads the farm property "ValidExtensions" through the project's
 * property helper and returns it as a single string.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.PowerShell;
using System.Management.Automation;
using Microsoft.SharePoint.Administration;
using RenleDor.DropBox.Helpers;


namespace RenleDor.DropBox.CmdLet
{
    public class GetDropBoxForbiddenExtensions : SPGetCmdletBase<string>
    {
        protected override IEnumerable<String> RetrieveDataObjects()
        {
            try
            {
                return new string[] { SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, "ValidExtensions") };
            }
            catch (Exception ex)
            {
                // On any exception, the message goes only to the verbose stream and null is
                // returned in place of the one-element array.
                this.WriteVerbose(ex.Message);
                return null;
            }
        }
    }
}
