/*
 * Renders a rating link for the SharePoint list item behind the folder named in the request's
 * RootFolder parameter. Render resolves that folder's item, reads its RateValue field and passes
 * the value, web URL, item id and list id to RatingHTML. RatingHTML builds either a star image
 * linking to the rating page plus a comments link, or a no-rating message with a link to add one.
 * Any exception is written as a red, HTML-encoded error instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace RenleDor.WebControls
{
    public class RatingWebControl : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            try
            {
                // A missing RootFolder parameter makes the indexer return null, so ToString throws
                // and the catch below renders the error.
                string RootFolder = this.Page.Request["RootFolder"].ToString();
                SPFolder folder = SPContext.Current.Web.GetFolder(RootFolder);
                SPListItem item = folder.Item;
                Guid fieldId = item.ParentList.Fields.GetFieldByInternalName("RateValue").Id;
                // An empty value, including a null field, is what RatingHTML treats as unrated.
                string numberOfStars = item[fieldId] != null ? item[fieldId].ToString() : "";
                writer.Write(RatingHTML(numberOfStars, SPContext.Current.Web.Url, item.ID.ToString(),item.ParentList.ID.ToString()));

            }
            catch (Exception e)
            {
                writer.Write(string.Format("<font color='red'>{1} : {0}</font>", SPHttpUtility.HtmlEncode(e.Message), RenleDor.Helpers.RatingMessages.GetTranslatedMessage("RatingWebControlRenderError", SPContext.Current.Web.Language)));
            }
        }

        private string RatingHTML(string NumberOfStars, string SourceUrl, string ItemId, string ListId)
        {
            StringBuilder html = new StringBuilder();
            if (!String.IsNullOrEmpty(NumberOfStars))
            {
                // Only the second character of the stored value picks the image, e.g. "x4y" gives
                // rating_4.gif. A value shorter than two characters makes Substring throw, which
                // Render catches.
                html.AppendFormat(@"<a title=""{4}"" href=""javascript:window.location= '{1}/_layouts/RenleDor.SPRating/ItemRating.aspx?id={2}&List={3}&Source=' + window.location""><img border='0' src='/_layouts/images/RenleDor.SPRating/rating_{0}.gif'/></a>", SPHttpUtility.HtmlEncode(NumberOfStars.Substring(1, 1)), SourceUrl, ItemId, ListId, SPHttpUtility.HtmlEncode(NumberOfStars));
                html.AppendFormat(@"&nbsp;<a href=""javascript:window.location= '{0}/_layouts/RenleDor.SPRating/ItemReport.aspx?id={1}&List={2}&Source=' + window.location"">{3}</a>", SourceUrl, ItemId, ListId, RenleDor.Helpers.RatingMessages.GetTranslatedMessage("ViewComments", SPContext.Current.Web.Language));

            }
            else
            {
                // Unrated items show the translated no-rating text, then a link to the same rating
                // page.
                html.AppendFormat(@"{4} <a href=""javascript:window.location= '{1}/_layouts/RenleDor.SPRating/ItemRating.aspx?id={2}&List={3}&Source=' + window.location"">{5}</a>", NumberOfStars, SourceUrl, ItemId, ListId, RenleDor.Helpers.RatingMessages.GetTranslatedMessage("NoRating", SPContext.Current.Web.Language), RenleDor.Helpers.RatingMessages.GetTranslatedMessage("AddYourOwn", SPContext.Current.Web.Language));

            }
            return html.ToString();
        }
    }
}
