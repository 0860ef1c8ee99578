/*
 * Shows an item's rating report on a layouts page. On child-control creation it builds an
 * ItemLevelRatingReport from the header toolbar panel and vote data panel, then adds it to the
 * page. Any failure is reported in the error label instead.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using RenleDor.WebControls;

namespace RenleDor.SPRating.Layouts.RenleDor.SPRating
{
    /// <summary>
    /// This page allows the document library vote reports to be shown in the default layout pages
    /// </summary>
    public partial class ItemReport : UnsecuredLayoutsPageBase
    {

        protected override bool AllowAnonymousAccess
        {
            get
            {
                // Anonymous users get in only when the web allows anonymous access and the feature
                // with this ID is active on that web; the Features indexer returns null for an
                // inactive feature.
                if (Web.AllowAnonymousAccess && (Web.Features[new Guid("97c2f588-eb2b-46da-9eed-b5c5cecc2f01")] != null))
                    return true;
                else
                    return false;
            }
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void CreateChildControls()
        {
            
            base.CreateChildControls();
            // An exception from building or adding the report is caught here, so the page still
            // renders and its message appears in ErrorLabel.
            try
            {
                ItemLevelRatingReport myChildControl = new ItemLevelRatingReport(this.HeaderToolBarPanel, this.VoteData);
                this.Controls.Add(myChildControl);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        private void RedirectUser()
        {
            // Redirect to item's DispForm
            Microsoft.SharePoint.Utilities.SPUtility.Redirect(Server.UrlDecode(Request.QueryString["Source"]),Microsoft.SharePoint.Utilities.SPRedirectFlags.Default, Context);
        }

        private void ShowError(string ErrorMessage)
        {
            this.ErrorLabel.Text = ErrorMessage;
        }
    }
}
