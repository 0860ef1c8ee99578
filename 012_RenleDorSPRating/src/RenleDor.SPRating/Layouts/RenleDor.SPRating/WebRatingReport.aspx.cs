/*
 * Admin-only report page listing rated items of the current web. Page_Load refuses anonymous users
 * and users without the ManageWeb permission, then sets the report control's query, fields and
 * behaviour before it renders.
 */
using System;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;
using RenleDor.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using RenleDor.Helpers;

namespace RenleDor.SPRating.Layouts.RenleDor.SPRating
{
    public class WebRatingReport : LayoutsPageBase
    {

        protected EncodedLiteral Warning;
        protected Label ErrorLabel;
        protected ReportWebControl Report;
        protected EncodedLiteral EncodedLiteral2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Web.CurrentUser == null)
                throw new UnauthorizedAccessException("You must be authenticated and be an administrator");
            if (!SPContext.Current.Web.DoesUserHavePermissions(SPBasePermissions.ManageWeb))
                throw new UnauthorizedAccessException("You must be a web site administrator to view this page");

            // Selects items whose RateValue is set and is not "(0)", the label a blog post keeps
            // after all its votes are deleted.
            Report.CAMLQuery = "<Where><And><IsNotNull><FieldRef Name=\"RateValue\" /></IsNotNull><Neq><FieldRef Name=\"RateValue\" /><Value Type=\"Text\">(0)</Value></Neq></And></Where>";
            // Requests the file name, title and both rating fields for each listed item.
            Report.CAMLViewFiels = "<FieldRef Name='FileLeafRef'/><FieldRef Name='RateValue' /><FieldRef Name='RateStorage' /><FieldRef Name='Title' />";
            Report.ReportBehavior = ReportWebControl.Behavior.Web;
        }

        private void ShowError(string ErrorMessage)
        {
            ErrorLabel.Text = ErrorMessage;
        }
    }
}
