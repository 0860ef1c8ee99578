/*
 * Builds a report of individual votes, read from the serialized RateStorage field of list items,
 * as a paged SPGridView with a toolbar button that exports to a spreadsheet. The caller sets
 * TargetList, the CAML strings and ReportBehavior before child controls are created.
 * CreateChildControls builds a DataTable and fills it, one row per vote. List and Page behavior
 * use an SPQuery on TargetList in ListFillVoteTable. Web and Site behavior use SPSiteDataQuery
 * through WebFillVoteTable, which hands each result table to ParseQuery. The grid is bound in
 * OnPreRender and again on page changes. The export handler writes the DataTable rows as
 * semicolon-separated text and ends the response.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using System.Data;
using System.IO;
using RenleDor.Helpers;
using RenleDor.WebServices;

namespace RenleDor.WebControls
{    public class ReportWebControl : WebControl, INamingContainer
    {
        /// <summary>
        /// Stays null when CreateChildControls returns early, which is why OnPreRender checks it
        /// before binding.
        /// </summary>
        SPGridView VoteDataTableGrid = null;
        DataTable VoteTable = null;
        UserVoteXmlHandler VoteHandler = null;
        /// <summary>
        /// Reused for each item or result row; it holds only the votes of the row being turned into
        /// table rows.
        /// </summary>
        List<UserVote> Votes = null;
        private string _CAMLQuery = null;
        /// <summary>
        /// Used as the Query of both the SPQuery and the SPSiteDataQuery objects.
        /// </summary>
        public string CAMLQuery
        {
            get { return _CAMLQuery; }
            set { _CAMLQuery = value; }
        }
        private string _CAMLViewFields = null;
        /// <summary>
        /// Must name every field read later: Title and RateStorage for list reports, and RateValue,
        /// RateStorage and Title for the site-data queries.
        /// </summary>
        public string CAMLViewFiels
        {
            get { return _CAMLViewFields; }
            set { _CAMLViewFields = value; }
        }
        private string _CAMLViewAttributes = null;
        /// <summary>
        /// Only ListFillVoteTable applies this value.
        /// </summary>
        public string CAMLViewAttributes
        {
            get { return _CAMLViewAttributes; }
            set { _CAMLViewAttributes = value; }
        }
        private SPList _TargetList = null;
        /// <summary>
        /// Needed by List and Page behavior; when it is null, no child controls are built for those
        /// behaviors.
        /// </summary>
        public SPList TargetList
        {
            get { return _TargetList; }
            set { _TargetList = value; }
        }
        /// <summary>
        /// Resolved from the internal names "Title" and "RateStorage" in CreateChildControls, and
        /// only for List and Page behavior; ListFillVoteTable uses them as item indexers.
        /// </summary>
        Guid TitleField;
        Guid StorageField;
        /// <summary>
        /// List and Page read TargetList; Web queries the current web, and Site queries every web
        /// in the site collection.
        /// </summary>
        public enum Behavior
        {
            List,
            Web,
            Page,
            Site
        }

        Behavior _ReportBehavior;
        public Behavior ReportBehavior
        {
            get { return _ReportBehavior; }
            set { _ReportBehavior = value; }
        }

        protected override void CreateChildControls()
        {
            // Returning here leaves VoteDataTableGrid null, so nothing is rendered and OnPreRender
            // skips binding.
            if (this.ReportBehavior == Behavior.List || this.ReportBehavior == Behavior.Page)
            {
                if (TargetList == null)
                    return;
            }
            VoteDataTableGrid = new Microsoft.SharePoint.WebControls.SPGridView();
            VoteDataTableGrid.ID = "RatingReportCtrl";
            VoteDataTableGrid.AutoGenerateColumns = false;
            VoteTable = new DataTable();
            // Only Web and Site reports get a List column. Its grid column is added before the
            // shared ones, so it appears leftmost.
            if (this.ReportBehavior == Behavior.List || this.ReportBehavior == Behavior.Page)
            {
                TitleField = TargetList.Fields.GetFieldByInternalName("Title").Id;
                StorageField = TargetList.Fields.GetFieldByInternalName("RateStorage").Id;
            }
            else
            {
                VoteTable.Columns.Add(new DataColumn("List"));
                BoundField col = new BoundField();
                col.DataField = "List";
                col.HeaderImageUrl = "/_layouts/images/RenleDor.SPRating/LIST.GIF";
                VoteDataTableGrid.Columns.Add(col);
            }
            VoteTable.Columns.Add(new DataColumn("Item"));
            VoteTable.Columns.Add(new DataColumn("User"));
            VoteTable.Columns.Add(new DataColumn("Date"));
            VoteTable.Columns.Add(new DataColumn("Rating"));
            VoteTable.Columns.Add(new DataColumn("RatingCommentField"));
            VoteHandler = new UserVoteXmlHandler();
            // The DataTable is filled before the shared grid columns are defined; binding happens
            // later in OnPreRender.
            if (this.ReportBehavior == Behavior.List || this.ReportBehavior == Behavior.Page)
                ListFillVoteTable();
            else
                if (this.ReportBehavior == Behavior.Web)
                WebFillVoteTable();
            else if (this.ReportBehavior == Behavior.Site)
                WebFillVoteTable(true);
            BoundField ItemCol = new BoundField();
            ItemCol.DataField = "Item";
            ItemCol.HeaderImageUrl = "/_layouts/images/RenleDor.SPRating/LIST.GIF";
            VoteDataTableGrid.Columns.Add(ItemCol);
            BoundField UserCol = new BoundField();
            UserCol.DataField = "User";
            UserCol.HeaderImageUrl = "/_layouts/images/RenleDor.SPRating/PERUSR.GIF";
            VoteDataTableGrid.Columns.Add(UserCol);
            BoundField DateCol = new BoundField();
            DateCol.DataField = "Date";
            DateCol.HeaderImageUrl = "/_layouts/images/RenleDor.SPRating/DAY.GIF";
            VoteDataTableGrid.Columns.Add(DateCol);
            BoundField RatingCol = new BoundField();
            RatingCol.HeaderImageUrl = "/_layouts/images/RenleDor.SPRating/rating_1.gif";
            RatingCol.DataField = "Rating";
            VoteDataTableGrid.Columns.Add(RatingCol);
            BoundField RatingCommentCol = new BoundField();
            RatingCommentCol.DataField = "RatingCommentField";
            RatingCommentCol.HeaderText = RatingMessages.GetTranslatedMessage("ViewComments", SPContext.Current.Web.Language);
            VoteDataTableGrid.Columns.Add(RatingCommentCol);
            //PAGING
            VoteDataTableGrid.AllowPaging = true;
            // With 15 rows per page, 40 votes show as pages of 15, 15 and 10.
            VoteDataTableGrid.PageSize = 15;
            VoteDataTableGrid.PageIndexChanging += new GridViewPageEventHandler(VoteDataTableGrid_PageIndexChanging);
            // The table is rebuilt on every request, because CreateChildControls builds it again;
            // the export handler reads it back through DataSource.
            VoteDataTableGrid.DataSource = VoteTable;
            // The toolbar and its button come from the standard control templates; clicking the
            // button runs ActionBtn_Click, which exports the rows.
            Microsoft.SharePoint.WebControls.ToolBarButton actionBtn = (Microsoft.SharePoint.WebControls.ToolBarButton)this.Page.LoadControl("~/_controltemplates/ToolBarButton.ascx");
            actionBtn.Text = RatingMessages.GetTranslatedMessage("ExportToSpreadSheet", SPContext.Current.Web.Language);
            actionBtn.ImageUrl = "/_layouts/images/TABGEN.gif";
            actionBtn.Click += new System.EventHandler(ActionBtn_Click);
            Microsoft.SharePoint.WebControls.ToolBar myToolBar = (Microsoft.SharePoint.WebControls.ToolBar)this.Page.LoadControl("~/_controltemplates/ToolBar.ascx");
            myToolBar.Buttons.Controls.Add(actionBtn);
            this.Controls.Add(myToolBar);
            this.Controls.Add(VoteDataTableGrid);
            VoteDataTableGrid.TemplateControl = null;
            VoteDataTableGrid.PagerTemplate = null;
            base.CreateChildControls();
        }

        /// <summary>
        /// Runs the CAML query on TargetList and turns every vote found in each item's RateStorage
        /// value into one table row. In Page behavior the Item column shows the item's Title. In
        /// List behavior it shows the web URL joined by "/" to the item's URL.
        /// </summary>
        private void ListFillVoteTable()
        {
            SPQuery spQuery = new SPQuery();
            spQuery.Query = CAMLQuery;
            spQuery.ViewFields = CAMLViewFiels;
            spQuery.ViewAttributes = CAMLViewAttributes;
            SPListItemCollection QueryResults = TargetList.GetItems(spQuery);
            string itemTitle = null;
            if (QueryResults.Count>0)
            {
                string itemName = null;
                foreach(SPListItem QueryResult in QueryResults)
                {
                    if (this.ReportBehavior != Behavior.Page)
                    {
                        if (QueryResult.File != null)
                            itemName = QueryResult.File.Name;
                        else
                        {
                            itemName = (QueryResult[TitleField] == null) ? "" : QueryResult[TitleField].ToString();
                        }
                        itemTitle = SPContext.Current.Web.Url + "/" + QueryResult.Url;
                    }
                    else
                        itemTitle = QueryResult[TitleField].ToString();
                    // Items with no RateStorage value add no rows.
                    if (QueryResult[StorageField] != null)
                    {
                        Votes = VoteHandler.UnserializeUserVotes(QueryResult[StorageField].ToString());
                        for (int i = 0; i < Votes.Count; i++)
                        {
                            DataRow row = VoteTable.NewRow();
                            row["Item"] = itemTitle;
                            // The User column reads "(login)-full name".
                            row["User"] = string.Format("({0})-{1}", Votes[i].LoginName, Votes[i].FullName);
                            row["Date"] = Votes[i].VoteDate.ToString();
                            // The numeric vote is shown as the name of the matching VotingValues
                            // member.
                            row["Rating"] = Enum.GetName(typeof(RatingValues.VotingValues), Votes[i].Vote);
                            // A stored comment is URL-decoded and then HTML-decoded; an empty one
                            // shows the translated "NoComment" text.
                            row["RatingCommentField"] = string.IsNullOrEmpty(Votes[i].Comment) ? RatingMessages.GetTranslatedMessage("NoComment", SPContext.Current.Web.Language) : this.Page.Server.HtmlDecode(this.Page.Server.UrlDecode(Votes[i].Comment));
                            VoteTable.Rows.Add(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs two site-data queries on the current web and appends both results to the same
        /// table. The first uses the default list selection. The second targets lists of base type
        /// 1 (document libraries), and MaxListLimit 0 removes the cap on how many lists are
        /// searched.
        /// </summary>
        private void WebFillVoteTable()
        {
            SPSiteDataQuery q = new SPSiteDataQuery();
            q.Query = CAMLQuery;
            q.ViewFields = CAMLViewFiels;
            ParseQuery(SPContext.Current.Web.GetSiteData(q));
            q = new SPSiteDataQuery();
            q.Lists = "<Lists BaseType=\"1\" MaxListLimit=\"0\" />";
            q.Query = CAMLQuery;
            q.ViewFields = CAMLViewFiels;
            ParseQuery(SPContext.Current.Web.GetSiteData(q));
        }

        /// <summary>
        /// Chosen for Site behavior; it runs the same two queries as the overload above, with the
        /// Webs scope widened to the whole site collection.
        /// </summary>
        private void WebFillVoteTable(bool EntireSiteColletion)
        {
            SPSiteDataQuery q = new SPSiteDataQuery();
            q.Query = CAMLQuery;
            q.ViewFields = CAMLViewFiels;
            q.Webs = "<Webs Scope=\"SiteCollection\" />";
            ParseQuery(SPContext.Current.Web.GetSiteData(q));
            q = new SPSiteDataQuery();
            q.Lists = "<Lists BaseType=\"1\" MaxListLimit=\"0\" />";
            q.Query = CAMLQuery;
            q.ViewFields = CAMLViewFiels;
            q.Webs = "<Webs Scope=\"SiteCollection\" />";
            ParseQuery(SPContext.Current.Web.GetSiteData(q));
        }

        /// <summary>
        /// Turns each site-data result row into one table row per vote in its RateStorage value.
        /// For Web reports the List column is the title of the list in the current web that matches
        /// the row's ListId. For Site reports it is the FileDirRef text after ";#", e.g.
        /// "12;#sites/a/Lists/Docs" gives "sites/a/Lists/Docs".
        /// </summary>
        private void ParseQuery(DataTable Results)
        {
            if (Results.Rows.Count > 0)
            {
                foreach (DataRow result in Results.Rows)
                {
                    if (result["RateValue"] != null)
                    {
                        Votes = VoteHandler.UnserializeUserVotes(result["RateStorage"].ToString());
                        for (int i = 0; i < Votes.Count; i++)
                        {
                            DataRow row = VoteTable.NewRow();
                            if (this.ReportBehavior != Behavior.Site)
                                row["List"] = SPContext.Current.Web.Lists[new Guid(result["ListId"].ToString())].Title;
                            else
                                row["List"] = result["FileDirRef"].ToString().Substring(result["FileDirRef"].ToString().IndexOf(";#") + 2);
                            // An empty Title falls back to the file name after ";#" in
                            // FileLeafRef, e.g. "5;#Home.aspx" gives "Home.aspx".
                            string itemTitle = (result["Title"] == null || string.IsNullOrEmpty(result["Title"].ToString())) ? result["FileLeafRef"].ToString().Substring(result["FileLeafRef"].ToString().IndexOf(";#") + 2) : result["Title"].ToString();
                            row["Item"] = itemTitle;
                            row["User"] = string.Format("({0})-{1}", Votes[i].LoginName, Votes[i].FullName);
                            row["Date"] = Votes[i].VoteDate.ToString();
                            row["Rating"] = Enum.GetName(typeof(RatingValues.VotingValues), Votes[i].Vote);
                            row["RatingCommentField"] = string.IsNullOrEmpty(Votes[i].Comment) ? RatingMessages.GetTranslatedMessage("NoComment", SPContext.Current.Web.Language) : this.Page.Server.HtmlDecode(this.Page.Server.UrlDecode(Votes[i].Comment));
                            VoteTable.Rows.Add(row);
                        }
                    }
                }
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }
        /// <summary>
        /// Binding here, after postback events have run, makes the grid show the table built during
        /// this request.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            if (VoteDataTableGrid != null)
                VoteDataTableGrid.DataBind();
            base.OnPreRender(e);
        }
        /// <summary>
        /// The grid must be rebound after PageIndex changes, because the table is not kept between
        /// requests.
        /// </summary>
        void VoteDataTableGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            VoteDataTableGrid.PageIndex = e.NewPageIndex;
            VoteDataTableGrid.DataBind();
        }
        /// <summary>
        /// Writes each cell followed by ";", including the last cell, with one line per row and no
        /// header row. The data goes out as an attachment named Ratings.csv. Response.End then
        /// stops the rest of the page from rendering. When there are no rows, the page renders
        /// normally.
        /// </summary>
        void ActionBtn_Click(object sender, EventArgs e)
        {
            DataTable results = VoteDataTableGrid.DataSource as DataTable;
            if (results != null && results.Rows.Count>0)
            {
                StringWriter stringWrite = new StringWriter();
                HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
                foreach (DataRow row in results.Rows)
                {
                    foreach (DataColumn myColumn in results.Columns)
                    {
                        htmlWrite.Write(string.Format("{0};", row[myColumn.ColumnName].ToString()));
                    }
                    htmlWrite.WriteLine();
                }                                                
                System.Web.HttpContext.Current.Response.ClearContent();
                System.Web.HttpContext.Current.Response.ClearHeaders();                
                System.Web.HttpContext.Current.Response.AddHeader("content-disposition","attachment; filename=Ratings.csv");
                System.Web.HttpContext.Current.Response.ContentType = "application/excel";
                System.Web.HttpContext.Current.Response.Write(stringWrite.ToString());
                System.Web.HttpContext.Current.Response.Flush();
                System.Web.HttpContext.Current.Response.Close();
                System.Web.HttpContext.Current.Response.End();
            }
        }
    }
}
