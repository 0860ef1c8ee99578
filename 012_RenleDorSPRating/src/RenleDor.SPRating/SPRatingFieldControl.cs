using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint;
using RenleDor.WebControls;

namespace RenleDor.SPRating
{
    /// <summary>
    /// Cette classe gère le control qui va être utilisé dans les autres module.
    /// </summary>
    class SPRatingFieldControl : BaseFieldControl
    {
        #region Others
        protected override void OnPreRender(EventArgs e)
        {
           // The page must have a server-side head, because the stylesheet link is added to
           // Page.Header.
           CssLink RatingCss = new CssLink();

           RatingCss.DefaultUrl = (SPContext.Current.Web.Url + "/_layouts/RenleDor.SPRating/ministar_rating.css");
            this.Page.Header.Controls.Add(RatingCss);

            // The link is added before the base pre-render runs.
            base.OnPreRender(e);
        }
        #endregion
    }

}
