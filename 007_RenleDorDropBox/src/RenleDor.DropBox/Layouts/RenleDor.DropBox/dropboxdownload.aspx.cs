/*
 * Application page that sends one item of the current web's "DropBox" list as a download, chosen
 * by the ID query parameter.
 */
using System;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Portal.WebControls;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.Layouts.RenleDor.DropBox
{
    public class dropboxdownload : LayoutsPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing ID converts to 0. An ID with no matching item makes GetItemById throw,
                // which ends in the error message below instead of the null check.
                SPListItem currentItem = SPContext.Current.Web.Lists["DropBox"].GetItemById(Convert.ToInt32(Page.Request.QueryString["ID"]));

                if (currentItem != null)
                {
                    Page.Response.ForceDownload(currentItem.File);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //Response.End() has sent the file: nothing may follow it
            }
            catch (Exception ex)
            {
                // Errors are shown in the page body inside a box with a red border.
                Page.Response.Write("<div style='border:solid 1px red;'>"+ex.Message+"</div>");
            }
        }
    }
}
