/*
 * Layouts page that reports the ratings of one list, chosen by the List query string parameter.
 * OnLoad rejects anonymous users and users lacking list management rights on the target list. It
 * then shows a translated error for lists whose content types do not qualify or for discussion
 * boards. Otherwise it hands the Report control a CAML query, field list and list behavior.
 */
using System;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using RenleDor.WebControls;
using RenleDor.Helpers;

namespace RenleDor.SPRating.Layouts.RenleDor.SPRating
{
    /// <summary>
    /// Affiche la liste des votes d'une liste.
    /// </summary>
    public class ListRatingReport : LayoutsPageBase
    {
        #region Global variable
        private Guid ListGuid;
        protected EncodedLiteral Warning;
        protected System.Web.UI.WebControls.Label ErrorLabel;
        protected ReportWebControl Report;
        protected EncodedLiteral EncodedLiteral2;
        private SPList TargetList = null;
        #endregion

        #region Event management
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void OnLoad(EventArgs e)
        {
            if((this.Web.CurrentUser == null))
                throw new UnauthorizedAccessException("You must be authenticated and be an administrator");

            // Récupère le guid de la liste
            ListGuid = new Guid(Request.QueryString["List"].ToString());
            // The GUID is parsed and resolved in the context web before any permission check, so a
            // missing or malformed List parameter throws here.
            TargetList = SPContext.Current.Web.Lists[ListGuid];
            if (!TargetList.DoesUserHavePermissions(SPBasePermissions.ManageLists))
                throw new UnauthorizedAccessException("You do not have sufficient privileges to view the history");
                       
            //Affiche un message d'erreur si nécessaire.
            if (!ContentTypes.IsValidList(TargetList.ContentTypes))
            {
                // Tested before the template check, so a discussion board whose content types do
                // not qualify gets this message rather than the discussion one.
                ErrorLabel.Text = RatingMessages.GetTranslatedMessage("InvalidListReport", Web.Language);
            }
            else if (TargetList.BaseTemplate == SPListTemplateType.DiscussionBoard)
            {
                ErrorLabel.Text = RatingMessages.GetTranslatedMessage("NoDiscussionReport", Web.Language);  
            }
            else
            {
                // Reports every item with a non-null RateValue; unlike the site report, values
                // equal to the text (0) are not filtered out.
                Report.CAMLQuery = "<Where><IsNotNull><FieldRef Name=\"RateValue\" /></IsNotNull></Where>";
                Report.CAMLViewFiels = "<FieldRef Name='RateValue' /><FieldRef Name='RateStorage' /><FieldRef Name='Title' />";
                // Recursive scope makes the query also return items stored inside folders.
                Report.CAMLViewAttributes = "Scope='Recursive'";
                Report.TargetList = TargetList;
                Report.ReportBehavior = ReportWebControl.Behavior.List;
            }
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
