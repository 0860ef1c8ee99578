/*
 * Renders a five-star rating widget for the current page. OnPreRender sets the star size and adds
 * the star stylesheet and client script under the key "PageRatingScript". Render then makes sure
 * the "PageRating" list exists, creating it if needed. It asks PageRatingService for this page's
 * average and writes an HTML table whose highlight bar width reflects that average. Signed-in
 * users get star links that call SetVote; anonymous users get an alert with a translated message.
 * Any exception message is rendered in a label after the widget.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RenleDor.Helpers;
using RenleDor.WebServices;

namespace RenleDor.WebControls
{
    public class PageRatingWrapper : WebControl
    {
        
        /// <summary>
        /// Passed by ref to PageRatingListExists, which may set it, and then to CreateList when the
        /// list is missing.
        /// </summary>
        SPList ResultList = null;
        Label ErrorMessage = new Label();
        /// <summary>
        /// Stays 0 until OnPreRender runs; Render multiplies by it, so without that earlier step
        /// the highlight bar would be 0 px wide.
        /// </summary>
        short StarSizeValue = 0;

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            StarSizeValue = RatingConstants.NormalStarSize;
            // The stylesheet link and the script block are added under the same condition, so they
            // are added together or not at all.
            if (!this.Page.ClientScript.IsClientScriptBlockRegistered("PageRatingScript"))
            {
                CssRegistration NewCss = new CssRegistration();
                NewCss.Name = "/_layouts/RenleDor.SPRating/star_rating.css";
                this.Page.Header.Controls.Add(NewCss);
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "PageRatingScript", PageRatingHelper.ClientCode(this.Page, StarSizeValue, false, false, ""));
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string ratingsize=null;
            // The base control's own output is written before the rating table.
            base.Render(writer);
            try
            {
                bool listExists = true;
                //CHECK PAGERATING LIST
                if (!PageRatingHelper.PageRatingListExists(ref ResultList, SPContext.Current.Web))
                    listExists = PageRatingHelper.CreateList(SPContext.Current.Web, ResultList);
                if (listExists)
                {
                    //GET THIS PAGE'S AVERAGE                    
                    PageRatingService ratingService = new PageRatingService();
                    // The list URL and this page's URL select the ratings; the first entry of the
                    // result is the average, and the second goes into the tooltip.
                    List<string> ratingInfo = ratingService.GetAverage("Lists/PageRating/AllItems.aspx", PageRatingHelper.GetPageUrl(this.Page));
                    // Width in pixels is the average times the star size, e.g. an average of "3"
                    // with a star size of 20 gives "60". A string that is not a whole number makes
                    // Convert.ToInt16 throw, and the catch below shows the exception message.
                    ratingsize = (Convert.ToInt16(ratingInfo[0]) * StarSizeValue).ToString();
                    //BUILD THE CONTROL       
                    StringBuilder builder = new StringBuilder();
                    string pageRatingTitle = RatingMessages.GetTranslatedMessage("Vote",SPContext.Current.Web.Language);
                    if (SPContext.Current.Web.CurrentUser != null)
                    {
                        // {0} is the bar width, {1} is the list URL passed to SetVote, and {2} and
                        // {3} form the cell tooltip. Each star passes its own value from 1 to 5.
                        builder.AppendFormat("<table><tr><td id=\"HighLightNumVotes\" title=\"{2} {3}\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"SetVote('','{1}',1);\">1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\"SetVote('','{1}',2);\">2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\"SetVote('','{1}',3);\">3</a></li>\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"SetVote('','{1}',4);\">4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"SetVote('','{1}',5);\">5</a></li></ul></td></tr></table>", ratingsize, "Lists/PageRating/AllItems.aspx", ratingInfo[1], pageRatingTitle);
                    }
                    else
                    {
                        // {1} here is the translated anonymous-user message shown by alert, and
                        // "return false" keeps the link from being followed.
                        builder.AppendFormat("<table><tr><td id=\"HighLightNumVotes\" title=\"{2} {3}\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" onclick=\"alert('{1}');return false;\">1</a></li><li><a class=\"two-stars\" onclick=\"alert('{1}');return false;\">2</a></li><li><a class=\"three-stars\" onclick=\"alert('{1}');return false;\">3</a></li>\t<li><a class=\"four-stars\" onclick=\"alert('{1}');return false;\">4</a></li><li><a class=\"five-stars\" onclick=\"alert('{1}');return false;\">5</a></li></ul></td></tr></table>", ratingsize, RatingMessages.GetTranslatedMessage("PageRatingWpAnonymousError", SPContext.Current.Web.Language), ratingInfo[1], pageRatingTitle);
                    }
                    writer.Write(builder.ToString());
                }
            }
            catch (Exception err)
            {
                // The message is only stored here; the finally block decides whether to render it.
                ErrorMessage.Text = err.Message;
            }
            finally
            {
                // The label is added to Controls and rendered only when an error was recorded, so
                // a successful render shows no empty label.
                if (!string.IsNullOrEmpty(ErrorMessage.Text))
                {
                    this.Controls.Add(ErrorMessage);
                    ErrorMessage.RenderControl(writer);
                }
            }
        }
    }
}
