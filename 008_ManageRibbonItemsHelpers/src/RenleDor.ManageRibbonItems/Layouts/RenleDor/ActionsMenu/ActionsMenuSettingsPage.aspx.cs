/*
 * Backs a layouts page that edits one list's hidden ribbon items. On first load it builds a
 * ManageRibbonHelper from the List query parameter, checks ApplyToListViews if stored, and fills a
 * checkbox list where a checked box means the action stays visible. Saving inverts that: each
 * unchecked box, plus ApplyToListViews when checked, is written back as one semicolon-terminated
 * string, and the user is then sent to the Source URL.
 */
namespace RenleDor.ManageRibbonItems.Layouts.RenleDor.ActionsMenu
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using Microsoft.SharePoint.WebControls;
    using global::RenleDor.ManageRibbonItems.Helpers;

    public partial class ActionsMenuSettingsPage : LayoutsPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This check sits outside the try, so an anonymous request gets the exception rather
            // than an error label.
            if (SPContext.Current.Web.CurrentUser == null)
            {
                throw new UnauthorizedAccessException();
            }
            try
            {
                var currentHelper = new ManageRibbonHelper(this.Request.QueryString["List"]);
       
                if (!this.Page.IsPostBack)
                {
                    this.ApplyToListViews.Checked=currentHelper.FindCurrentAction(ManageRibbonConstants.ApplyToListViews);
                    
                    var actionsIds = currentHelper.ActionsIds();
                    foreach (var actionItem in actionsIds)
                    {
                        // Item text is the localized resource for the id; the value is the raw id
                        // that Btn_Click writes back.
                        var currentActionItem = new ListItem(ManageRibbonMessages.GetTranslatedMessage(actionItem, SPContext.Current.Web.Language), actionItem);

                        currentActionItem.Selected = !currentHelper.FindCurrentAction(actionItem);
                        this.ActionsItems.Items.Add(currentActionItem);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Error.Text = ex.Message;
            }
        }


        public void Btn_Click(object sender, System.EventArgs e)
        {

            try
            {
                var currentHelper = new ManageRibbonHelper(this.Request.QueryString["List"]);
                StringBuilder itemsToHide = new StringBuilder();
                // E.g. ApplyToListViews checked and only NewFolder and Upload unchecked gives
                // "ApplyToListViews;NewFolder;Upload;", in ActionsIds order.
                if (ApplyToListViews.Checked)
                {
                    itemsToHide.AppendFormat("{0};",ManageRibbonConstants.ApplyToListViews);
                }
                
                for (int i = 0; i < ActionsItems.Items.Count; i++)
                {
                    if (ActionsItems.Items[i].Selected == false)
                    {
                        itemsToHide.AppendFormat("{0};", ActionsItems.Items[i].Value);
                    }
                }
                               
                // Settings are written before the redirect is resolved, so a missing Source
                // parameter, which makes IndexOf throw, still leaves them saved and shows the
                // message in Error.
                currentHelper.UpdateProperties(itemsToHide.ToString());

                string redirectUrl;
                // A Source holding several comma-separated URLs is cut to the first before
                // decoding.
                if (this.Request.QueryString["Source"].IndexOf(",") != -1)
                {
                    redirectUrl = this.Request.QueryString["Source"].Split(new char[] { ',' })[0];
                }
                else
                {
                    redirectUrl = this.Request.QueryString["Source"];
                }

                Microsoft.SharePoint.Utilities.SPUtility.Redirect(this.Server.UrlDecode(redirectUrl),
                        Microsoft.SharePoint.Utilities.SPRedirectFlags.Default, this.Context);
            }
            catch (System.Exception ex)
            {
                Error.Text = ex.Message;
            }
        }
    }
}
