/*
 * Layouts page that reports ratings across the site and is open only to site collection
 * administrators. Page_Load throws for anonymous or non-admin users. It then configures the Report
 * control with a query, fields and the Site behavior, setting no target list.
 */
using System;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using RenleDor.WebControls;

namespace RenleDor.SPRating.Layouts.RenleDor.SPRating
{
    /// <summary>
    /// Affiche la liste des votes d'un site.
    /// </summary>
    public class SiteRatingReport : LayoutsPageBase
    {
        protected EncodedLiteral Warning;
        protected System.Web.UI.WebControls.Label ErrorLabel;
        protected ReportWebControl Report;
        protected EncodedLiteral EncodedLiteral2;

        #region Event management
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Web.CurrentUser == null)
                throw new UnauthorizedAccessException("You must be authenticated and be a site collection administrator");
            
            if (!this.Web.CurrentUser.IsSiteAdmin)
                throw new UnauthorizedAccessException("You must be a site collection administrator to view this page");


            // Keeps items whose RateValue exists and is not the literal text (0), compared as
            // Text.
            Report.CAMLQuery = "<Where><And><IsNotNull><FieldRef Name=\"RateValue\" /></IsNotNull><Neq><FieldRef Name=\"RateValue\" /><Value Type=\"Text\">(0)</Value></Neq></And></Where>";
            // FileDirRef and FileLeafRef are added to the list report's fields so each row carries
            // its folder and file name.
            Report.CAMLViewFiels = "<FieldRef Name='FileDirRef'/><FieldRef Name='FileLeafRef'/><FieldRef Name='RateValue' /><FieldRef Name='RateStorage' /><FieldRef Name='Title' />";
            Report.ReportBehavior = ReportWebControl.Behavior.Site;
        }

        /// <summary>
        /// Affiche une erreur.
        /// </summary>
        /// <param name="ErrorMessage">Message à afficher.</param>
        private void ShowError(string ErrorMessage)
        {
            ErrorLabel.Text = ErrorMessage;

        }

        #endregion
    }
}
