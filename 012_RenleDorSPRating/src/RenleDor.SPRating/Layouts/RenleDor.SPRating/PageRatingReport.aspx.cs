/*
 * Shows site administrators a report of every vote stored in the "PageRating" list. Page_Load
 * first requires a signed-in user with ManageWeb permission, then gives the Report control the
 * list, the view fields it reads and Page behavior; Report builds its grid from these in its own
 * child-control step. If the list cannot be found or set up, a translated "NoRatings" message
 * appears in ErrorLabel instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using RenleDor.WebControls;
using RenleDor.Helpers;

namespace RenleDor.SPRating.Layouts.RenleDor.SPRating
{
    public class PageRatingReport : LayoutsPageBase
    {
        private Guid ListGuid;
        protected EncodedLiteral Warning;
        protected System.Web.UI.WebControls.Label ErrorLabel;
        protected global::RenleDor.WebControls.ReportWebControl Report;
        protected EncodedLiteral EncodedLiteral2;
        //DATAPAGES
        SPList TargetList = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region CHECK PRIVILEGES
            // Both permission checks sit outside the try, so their UnauthorizedAccessException
            // reaches the caller and is not turned into the "NoRatings" message.
            if (base.Web.CurrentUser == null) throw new UnauthorizedAccessException(RatingMessages.GetTranslatedMessage("AuthRequired", SPContext.Current.Web.Language));
            if (!base.Web.DoesUserHavePermissions(SPBasePermissions.ManageWeb)) throw new UnauthorizedAccessException(RatingMessages.GetTranslatedMessage("AdminRequired", SPContext.Current.Web.Language)); 
            #endregion
            try
            {
                // The list is found by title on base.Web, and its ID is then used to fetch it from
                // SPContext.Current.Web; if no list has that title, the indexer throws and the
                // catch below shows "NoRatings".
                ListGuid = base.Web.Lists["PageRating"].ID;
                TargetList = SPContext.Current.Web.Lists[ListGuid];
                //FILL REPORT TABLE
                Report.CAMLQuery = "";
                // RateStorage and Title must be listed, because ReportWebControl reads both fields
                // from every item in List and Page behavior.
                Report.CAMLViewFiels = "<FieldRef Name='RateValue' /><FieldRef Name='RateStorage' /><FieldRef Name='Title' />";
                Report.TargetList = TargetList;
                // Page behavior makes Report fill rows with ListFillVoteTable, put each item's
                // Title value in the Item column and leave out the List column.
                Report.ReportBehavior = global::RenleDor.WebControls.ReportWebControl.Behavior.Page;
            }
            catch
            {
                ErrorLabel.Text = RatingMessages.GetTranslatedMessage("NoRatings", SPContext.Current.Web.Language);
            }
        }

        private void ShowError(string ErrorMessage)
        {
            ErrorLabel.Text = ErrorMessage;
        }
    }
}
