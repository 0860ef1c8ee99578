using System;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using RenleDor.Helpers;

namespace RenleDor.WebParts
{
    /// <summary>
    /// Shows the rated items of the web or of the site collection at a glance, best rated first:
    /// their web, list, title and rating, with the links to rate them and to read their votes
    /// </summary>
    public class ShowRatingsWebPart : WebPart
    {
        #region Properties
        private bool _ShowHeader = true;
        private bool _ShowSite = false;
        private QueryScopeEnum _QueryScope = QueryScopeEnum.Web;

        /// <summary>
        /// Shows the title row of the table
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [DefaultValue(true)]
        [Category("Rating System - Show Ratings")]
        [WebDisplayName("Show the header")]
        [WebDescription("Show the header")]
        public bool ShowHeader
        {
            get { return _ShowHeader; }
            set { _ShowHeader = value; }
        }

        /// <summary>
        /// Shows the web of each item
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [DefaultValue(false)]
        [Category("Rating System - Show Ratings")]
        [WebDisplayName("Show the web of each item")]
        [WebDescription("Show the web of each item")]
        public bool ShowSite
        {
            get { return _ShowSite; }
            set { _ShowSite = value; }
        }

        /// <summary>
        /// The rated items of the current web, or of the whole site collection
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [DefaultValue(QueryScopeEnum.Web)]
        [Category("Rating System - Show Ratings")]
        [WebDisplayName("Items of")]
        [WebDescription("Items of")]
        public QueryScopeEnum QueryScope
        {
            get { return _QueryScope; }
            set { _QueryScope = value; }
        }
        #endregion

        protected override void RenderContents(HtmlTextWriter writer)
        {
            SPWeb CurrentWeb = SPContext.Current.Web;
            uint Language = CurrentWeb.Language;
            DataTable Ratings = GetRatings(CurrentWeb);

            if (Ratings.Rows.Count == 0)
            {
                writer.Write("<div class=\"ms-vb\">{0}</div>", RatingMessages.GetTranslatedMessage(RatingConstants.NoRatings, Language));
                return;
            }

            writer.Write("<table class=\"ms-listviewtable\" width=\"100%\">");
            if (ShowHeader)
            {
                writer.Write("<tr>");
                if (ShowSite)
                    writer.Write("<th class=\"ms-vh2\">{0}</th>", RatingMessages.GetTranslatedMessage(RatingConstants.WebTitle, Language));
                writer.Write("<th class=\"ms-vh2\">{0}</th><th class=\"ms-vh2\">{1}</th><th class=\"ms-vh2\">{2}</th></tr>",
                    RatingMessages.GetTranslatedMessage(RatingConstants.ListTitle, Language),
                    RatingMessages.GetTranslatedMessage(RatingConstants.TitleHeader, Language),
                    RatingMessages.GetTranslatedMessage(RatingConstants.RateValueCountHeader, Language));
            }

            foreach (DataRowView Rating in new DataView(Ratings, "", RatingConstants.RateValueInternalName + " DESC", DataViewRowState.CurrentRows))
            {
                using (SPWeb ItemWeb = CurrentWeb.Site.OpenWeb(new Guid(Rating[RatingConstants.WebId].ToString())))
                {
                    SPList ItemList = ItemWeb.Lists[new Guid(Rating[RatingConstants.ListId].ToString())];
                    string RateValue = Rating[RatingConstants.RateValueInternalName].ToString();
                    string Title = Rating[RatingConstants.TitleField].ToString();
                    if (string.IsNullOrEmpty(Title))
                        Title = Rating[RatingConstants.FileLeafRef].ToString().Substring(Rating[RatingConstants.FileLeafRef].ToString().IndexOf(";#") + 2);
                    string ItemQuery = string.Format("?List={0}&Id={1}", ItemList.ID, Rating[RatingConstants.ID]);

                    writer.Write("<tr>");
                    if (ShowSite)
                        writer.Write("<td class=\"ms-vb2\"><a href=\"{0}\">{1}</a></td>", ItemWeb.Url, SPHttpUtility.HtmlEncode(ItemWeb.Title));
                    writer.Write("<td class=\"ms-vb2\"><a href=\"{0}\">{1}</a></td><td class=\"ms-vb2\"><a href=\"{2}/_layouts/RenleDor.SPRating/ItemReport.aspx{3}\">{4}</a></td>",
                        ItemList.DefaultViewUrl, SPHttpUtility.HtmlEncode(ItemList.Title), ItemWeb.Url, ItemQuery, SPHttpUtility.HtmlEncode(Title));
                    writer.Write("<td class=\"ms-vb2\"><a title=\"{0}\" href=\"{1}/_layouts/RenleDor.SPRating/ItemRating.aspx{2}\"><img border=\"0\" src=\"/_layouts/images/RenleDor.SPRating/rating_{3}.gif\"/></a> {0}</td></tr>",
                        SPHttpUtility.HtmlEncode(RateValue), ItemWeb.Url, ItemQuery, SPHttpUtility.HtmlEncode(RateValue.Substring(1, 1)));
                }
            }
            writer.Write("</table>");
        }

        /// <summary>
        /// The rated items of the lists and of the libraries in the scope
        /// </summary>
        private DataTable GetRatings(SPWeb CurrentWeb)
        {
            DataTable Ratings = null;
            foreach (string Lists in new string[] { "<Lists BaseType=\"0\" />", "<Lists BaseType=\"1\" />" })
            {
                SPSiteDataQuery Query = new SPSiteDataQuery();
                Query.Lists = Lists;
                Query.Query = "<Where><And><IsNotNull><FieldRef Name=\"RateValue\" /></IsNotNull><Neq><FieldRef Name=\"RateValue\" /><Value Type=\"Text\">(0)</Value></Neq></And></Where>";
                Query.ViewFields = "<FieldRef Name=\"Title\" /><FieldRef Name=\"FileLeafRef\" /><FieldRef Name=\"RateValue\" />";
                if (QueryScope == QueryScopeEnum.Site)
                    Query.Webs = "<Webs Scope=\"SiteCollection\" />";
                DataTable Results = CurrentWeb.GetSiteData(Query);
                if (Ratings == null)
                    Ratings = Results;
                else
                    Ratings.Merge(Results);
            }
            return Ratings;
        }

        /// <summary>
        /// Where the rated items are looked for
        /// </summary>
        public enum QueryScopeEnum
        {
            Web,
            Site
        }
    }
}
