/*
 * Web control that renders every stored vote of one list item into a panel supplied by the hosting
 * page, and lets moderators delete or approve comments. The item is identified by the List GUID
 * and Id query parameters. OnLoad first calls InitValues, which sets the list, field ids, item id
 * and language that the other methods read; it then checks moderator rights and draws the optional
 * toolbar. A DeleteAll post with a valid form digest clears the item's votes under elevated
 * privileges before rendering. Otherwise BindGrid renders directly, first applying any
 * single-comment Delete request through DeleteComment so the table shows the change.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using RenleDor.Helpers;
using System.Web.UI.HtmlControls;
using System.Web.UI;

namespace RenleDor.WebControls
{
    internal class ItemLevelRatingReport : WebControl
    {
        #region Internal properties
        private Guid ListGuid;
        private Guid StorageField;
        private Guid RateValueField;
        /// <summary>
        /// Web language id used to pick translated messages.
        /// </summary>
        private uint Language = 0;
        private SPList TargetList = null;
        /// <summary>
        /// Item loaded by BindGrid from the Id query parameter.
        /// </summary>
        private SPListItem Itm = null;
        private ModeratorHelper ModeratorHlp = null;
        private bool UserIsModerator = false;
        /// <summary>
        /// Item id from the query string; -1 until InitValues runs.
        /// </summary>
        private int ItemId = -1;
        #endregion

        #region Panels
        /// <summary>
        /// Optional toolbar container; DrawHeader runs only when one was passed to the constructor.
        /// </summary>
        private Panel HeaderToolBarPanel = null;

        /// <summary>
        /// Container that receives the rendered vote table.
        /// </summary>
        private Panel VoteData = null;
        #endregion

        #region Constructors

        /// <summary>
        /// This overload draws the Close and DeleteAll toolbar as well as the vote list.
        /// </summary>
        public ItemLevelRatingReport(Panel HeaderToolBarPanelContainer, Panel VoteDataContainer)
        {
            HeaderToolBarPanel = HeaderToolBarPanelContainer;
            VoteData = VoteDataContainer;
        }

        /// <summary>
        /// Vote list only; no toolbar is drawn.
        /// </summary>
        public ItemLevelRatingReport(Panel VoteDataContainer)
        {
            VoteData = VoteDataContainer;
        }
        #endregion

        /// <summary>
        /// InitValues must run first, since DrawHeader, BindGrid and the delete code all read the
        /// list, field ids and item id it sets.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {


            SPSecurity.CodeToRunElevated CodeToExecute = null;
            InitValues();

            ModeratorHlp = new ModeratorHelper(SPContext.Current.Web);
            UserIsModerator = ModeratorHlp.UserIsModerator();

            //Draw header
            if (HeaderToolBarPanel != null)
                DrawHeader();

            //Deletions come from the page's own form, posted with its request digest
            if (!string.IsNullOrEmpty(Page.Request["DeleteAll"])
                && UserIsModerator && SPUtility.ValidateFormDigest())
            {

                // Clears the whole RateStorage field rather than individual votes. Blog posts get
                // the label "(0)" instead of null, so they still hold a RateValue.
                CodeToExecute = delegate()
                    {
                        using (SPSite Site = new SPSite(SPContext.Current.Web.Url))
                        {
                            using (SPWeb Web = Site.OpenWeb())
                            {
                                bool UnsafeUpdateState = Web.AllowUnsafeUpdates;

                                try
                                {
                                    Web.AllowUnsafeUpdates = true;

                                    // The item is reopened through the elevated web so the update
                                    // runs with elevated rights; this local Itm hides the field of
                                    // the same name.
                                    SPListItem  Itm = Web.Lists[TargetList.ID].GetItemById(ItemId);

                                    Itm[StorageField] = null;
                                    if (TargetList.BaseTemplate != SPListTemplateType.Posts)
                                        Itm[RateValueField] = null;
                                    else
                                        Itm[RateValueField] = "(0)";

                                    // SystemUpdate(true) saves and creates a new item version.
                                    Itm.SystemUpdate(true);

                                    // BindGrid runs after the clear; with RateStorage now null, it
                                    // adds no table.
                                    BindGrid();
                                }
                                catch (Exception Ex)
                                {
                                    // Only the message is carried over; the original exception
                                    // type is not kept.
                                    throw new ApplicationException(Ex.Message);
                                }
                                finally
                                {
                                    Web.AllowUnsafeUpdates = UnsafeUpdateState;
                                }
                            }
                        }

                    };

                SPSecurity.RunWithElevatedPrivileges(CodeToExecute);
                
            }
            else
            {
                // Normal path: there is no delete-all request, the user is not a moderator, or the
                // form digest failed.
                BindGrid();
            }
            
            


        }

        /// <summary>
        /// Rebuilds the current request URL on the current web's address, keeping the part from
        /// "/_layouts" on, and cuts off everything from "&amp;Delete", which also matches
        /// "&amp;DeleteAll". Example: ".../_layouts/p.aspx?List=L&amp;Id=3&amp;Delete=x" becomes
        /// the web URL plus "/_layouts/p.aspx?List=L&amp;Id=3". The URL must contain "/_layouts";
        /// otherwise Substring receives -1 and throws.
        /// </summary>
        public string GetValidUrl(string URL)
        {
            string _URL = string.Format("{0}{1}",Microsoft.SharePoint.SPContext.Current.Web.Url,URL.Substring(URL.IndexOf("/_layouts")));
            if (URL.IndexOf("&Delete") == -1)
                return _URL;
            else
            {
                return _URL.Substring(0,_URL.IndexOf("&Delete"));
            }
        }

        /// <summary>
        /// Blanks the comment of the first vote whose login matches, then writes the whole vote
        /// list back to the item under elevated privileges. The vote object in CurrentVoteList is
        /// changed in place, so a caller rendering that list afterwards shows the comment as empty.
        /// When no login matches, nothing is written.
        /// </summary>
        public void DeleteComment(string LoginName, List<UserVote> CurrentVoteList)
        {

            UserVoteXmlHandler VoteHandler = new UserVoteXmlHandler();

            SPSecurity.CodeToRunElevated CodeToExecute = null;
            foreach (UserVote Vote in CurrentVoteList)
            {
                if (Vote.LoginName == LoginName)
                {
                    CodeToExecute = delegate()
                        {

                            using (SPSite Site = new SPSite(SPContext.Current.Web.Url))
                            {
                                using (SPWeb Web = Site.OpenWeb())
                                {
                                    bool UnsafeUpdateState = Web.AllowUnsafeUpdates;


                                    Web.AllowUnsafeUpdates = true;

                                    // Here the List parameter must be a GUID; a URL value makes
                                    // the Guid constructor throw.
                                    Guid ListGuid = new Guid(Page.Request.QueryString["List"].ToString());

                                    SPList TargetList = Web.Lists[ListGuid];

                                    Vote.Comment = "";
                                    
                                    SPListItem DestItem = TargetList.GetItemById(Convert.ToInt32(Page.Request.QueryString["Id"]));

                                    // The vote is reserialized with its own login, name and value,
                                    // an empty comment and approval set to true.
                                    DestItem[StorageField] = VoteHandler.SerializeUserVote(Web.Url, Page.Request.QueryString["List"],
                                                                                                Page.Request.QueryString["Id"], CurrentVoteList, Vote.LoginName,
                                                                                                Vote.FullName, Vote.Vote, "", true, null);



                                    try
                                    {
                                        Web.AllowUnsafeUpdates = true;
                                        DestItem.SystemUpdate(false);
                                        
                                    }
                                    finally
                                    {
                                        Web.AllowUnsafeUpdates = UnsafeUpdateState;
                                    }


                                }
                            }

                        };

                    SPSecurity.RunWithElevatedPrivileges(CodeToExecute);


                    // Only the first matching vote is handled.
                    break;

                }
            }


        }

        /// <summary>
        /// Loads the item from the Id query parameter and, when it has both RateStorage and
        /// RateValue, adds a table with four rows per vote: voter and date, a star bar, the comment
        /// with any moderator actions, and a rule. An item missing either field adds nothing to
        /// VoteData.
        /// </summary>
        public void BindGrid()
        {


            Itm = TargetList.GetItemById(Convert.ToInt32(Page.Request.QueryString["Id"]));
            

            // Counts only unapproved comments, giving each one a distinct element id
            // __RatingApprover__0, __RatingApprover__1 and so on for the approve script.
            int ApprovalIndex = 0;

            //create html table
            if (Itm != null && Itm[StorageField] != null && Itm[RateValueField] != null)
            {

                HtmlTable TargetHtmlTable = new HtmlTable();

                UserVoteXmlHandler VoteHandler = new UserVoteXmlHandler();
                List<UserVote> CurrentVoteList = VoteHandler.UnserializeUserVotes(Itm[StorageField].ToString());

                if (CurrentVoteList != null)
                {
                    // A single-comment delete is applied before the loop, so the rendered rows
                    // already reflect it; it needs moderator rights and a valid form digest.
                    if (UserIsModerator && Page.Request["Delete"] != null && SPUtility.ValidateFormDigest())
                    {
                        DeleteComment(WCFRestStrings.UnEscapeWCFInputParam(Page.Request["Delete"].ToString()), CurrentVoteList);
                    }


                    for (int ctr = 0; ctr < CurrentVoteList.Count; ctr++)
                    {
                        HtmlTableRow HdrRow = new HtmlTableRow();
                        HtmlTableCell LoginAndNameCell = new HtmlTableCell();
                        LoginAndNameCell.Attributes.Add("class", "CommentHeader");
                        // InnerText encodes the login, name and date for HTML.
                        LoginAndNameCell.InnerText = string.Format("{0} - {1} on {2}", CurrentVoteList[ctr].LoginName, CurrentVoteList[ctr].FullName, CurrentVoteList[ctr].VoteDate.ToString());

                        HdrRow.Cells.Add(LoginAndNameCell);


                        HtmlTableRow StarRow = new HtmlTableRow();
                        HtmlTableCell StarsRating = new HtmlTableCell();
                        // The bar width is 15 pixels per point of the vote, so a vote of 3 gives
                        // 45px. The title is the enum name matching the vote value, or empty if
                        // none matches.
                        StarsRating.InnerHtml = string.Format("<div title=\"{0}\" style=\"width:{1}px;height:20px;background-image:url('/_layouts/images/RenleDor.SPRating/rating_1.gif');background-repeat : repeat-x;\"></div>", Enum.GetName(typeof(RatingValues.VotingValues), CurrentVoteList[ctr].Vote), CurrentVoteList[ctr].Vote * 15);

                        StarRow.Cells.Add(StarsRating);


                        HtmlTableRow CommentRow = new HtmlTableRow();
                        HtmlTableCell CommentCell = new HtmlTableCell();

                        if (!string.IsNullOrEmpty(CurrentVoteList[ctr].Comment))
                        {
                            if (CurrentVoteList[ctr].CommentApproved)
                            {
                                CommentCell.Attributes.Add("class", "CommentApproved");
                                // The stored text is URL-decoded and HTML-decoded, then InnerText
                                // encodes it once for display.
                                CommentCell.InnerText = Page.Server.HtmlDecode(Page.Server.UrlDecode(CurrentVoteList[ctr].Comment));
                            }
                            else
                            {
                                string RestrictedCommentId = string.Format("__RatingApprover__{0}", ApprovalIndex.ToString());
                                ApprovalIndex++;

                                // Moderators see the pending comment, HTML-encoded inside a div
                                // whose id is the approver id prefixed with "__". It is followed
                                // by an approve button whose wrapper div carries the approver id
                                // itself.
                                if (UserIsModerator)
                                {

                                    CommentCell.InnerHtml = string.Format("<div class=\"CommentNotApproved\" id=\"__{0}\">{1}</div>", RestrictedCommentId, Page.Server.HtmlEncode(Page.Server.HtmlDecode(Page.Server.UrlDecode(CurrentVoteList[ctr].Comment))));

                                    CommentRow.Cells.Add(CommentCell);

                                    CommentCell = new HtmlTableCell();

                                    // ApproveComment receives the list's default view URL, the
                                    // escaped and URL-encoded login, the item id, the element id
                                    // and the web's server-relative URL.
                                    CommentCell.InnerHtml =
                                        string.Format("<div id={3}><a href=\"#\" onclick=\"ApproveComment('{0}','{1}',{2},'{3}','{4}')\"><img border=\"0\" src=\"/_layouts/images/RenleDor.SPRating/approvecomment.gif\"/></a></div>",
                                        TargetList.DefaultView.Url,
                                        Page.Server.UrlEncode(WCFRestStrings.EscapeWCFInputParam(CurrentVoteList[ctr].LoginName)), 
                                        ItemId.ToString(), 
                                        RestrictedCommentId,
                                        SPContext.Current.Web.ServerRelativeUrl);                                                                          


                                    CommentRow.Cells.Add(CommentCell);


                                }
                                else if (SPContext.Current.Web.CurrentUser != null && CurrentVoteList[ctr].LoginName == SPContext.Current.Web.CurrentUser.LoginName)
                                {
                                    CommentCell.Attributes.Add("class", "CommentNotApproved");
                                    CommentCell.InnerText = Page.Server.HtmlDecode(Page.Server.UrlDecode(CurrentVoteList[ctr].Comment));
                                }

                            }


                        }
                        else
                        {
                            CommentCell.Attributes.Add("class", "NoComment");
                            CommentCell.InnerHtml = string.Format("{0}", RatingMessages.GetTranslatedMessage("NoComment", Language));
                        }

                        CommentRow.Cells.Add(CommentCell);

                        // Moderators get a delete button per vote that posts the form back to the
                        // trimmed current URL with Delete set to the escaped login and IsDlg=1.
                        // Values are encoded for an ECMAScript string literal first and then for
                        // HTML, because they sit in a script string inside an HTML attribute.
                        if (UserIsModerator)
                        {
                            CommentCell = new HtmlTableCell();

                            CommentCell.InnerHtml = string.Format("<a title=\"{2}\" href='#' onclick=\"document.forms[0].action='{0}&Delete={1}&IsDlg=1';document.forms[0].submit();\"><img border=\"0\" src=\"/_layouts/images/recycbin.gif\"/></a>",
                                                                    SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(GetValidUrl(Page.Request.Url.ToString()))), SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(WCFRestStrings.EscapeWCFInputParam(CurrentVoteList[ctr].LoginName))), RatingMessages.GetTranslatedMessage("RatingCommentDeleteText", SPContext.Current.Web.Language)); 
                            CommentRow.Cells.Add(CommentCell);
                        }



                        HtmlTableRow HrRow = new HtmlTableRow();
                        HtmlTableCell HrCell = new HtmlTableCell();
                        HrCell.InnerHtml = "<hr/>";
                        HrRow.Cells.Add(HrCell);

                        TargetHtmlTable.Rows.Add(HdrRow);
                        TargetHtmlTable.Rows.Add(StarRow);
                        TargetHtmlTable.Rows.Add(CommentRow);
                        TargetHtmlTable.Rows.Add(HrRow);
                    }


                    VoteData.Controls.Add(TargetHtmlTable);
                }
            }
        }

        /// <summary>
        /// Builds the toolbar table. It shows a Close link only outside PageBehavior and dialog
        /// requests, and for moderators a DeleteAll link that posts the form to the trimmed current
        /// URL with DeleteAll=1&amp;IsDlg=1.
        /// </summary>
        private void DrawHeader()
        {
            HtmlTable TargetHtmlTable = new HtmlTable();

            TargetHtmlTable.Width = "100%";
            TargetHtmlTable.CellPadding = 2;
            TargetHtmlTable.CellSpacing = 15;

            TargetHtmlTable.Attributes.Add("class", "ms-toolbar");

            HtmlTableRow HdrRow = new HtmlTableRow();
            HtmlTableCell TdCel = new HtmlTableCell();

            TdCel.Attributes.Add("class", "ms-toolbar");
            if (string.IsNullOrEmpty(Page.Request.QueryString["PageBehavior"]) && string.IsNullOrEmpty(Page.Request.QueryString["IsDlg"]))
            {
                //Close leads back to a page of this server only
                string Source = Page.Server.UrlDecode(Page.Request.QueryString["Source"]);
                // Source is resolved against the current request URL, so a relative path becomes
                // absolute on this host. A different host, another scheme or an unparsable value
                // falls back to the web URL.
                Uri SourceUri;
                if (Source != null)
                    Source = Uri.TryCreate(Page.Request.Url, Source, out SourceUri) && SourceUri.Host == Page.Request.Url.Host
                        && (SourceUri.Scheme == Uri.UriSchemeHttp || SourceUri.Scheme == Uri.UriSchemeHttps) ? SourceUri.AbsoluteUri : SPContext.Current.Web.Url;
                TdCel.InnerHtml = string.Format("<a href=\"{0}\">{1}</a>", SPHttpUtility.HtmlEncode(Source), RatingMessages.GetTranslatedMessage("Close", Language));
                HdrRow.Cells.Add(TdCel);
            }

            if (UserIsModerator)
            {
                TdCel = new HtmlTableCell();
                TdCel.Attributes.Add("class", "ms-toolbar");
                TdCel.InnerHtml = string.Format("<a href='#' onclick=\"document.forms[0].action='{0}&DeleteAll=1&IsDlg=1';document.forms[0].submit();\">{1}</a>", SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(GetValidUrl(Page.Request.Url.ToString()))), RatingMessages.GetTranslatedMessage("DeleteAll", Language));

                HdrRow.Cells.Add(TdCel);
            }

            TargetHtmlTable.Rows.Add(HdrRow);




            HeaderToolBarPanel.Controls.Add(TargetHtmlTable);
        }

        /// <summary>
        /// Reads the context values that every other method uses. List must be a GUID, and a
        /// missing List parameter throws on ToString; Convert.ToInt32 returns 0 for a missing Id.
        /// </summary>
        private void InitValues()
        {
            Language = SPContext.Current.Web.Language;
            ListGuid = new Guid(Page.Request.QueryString["List"].ToString());
            TargetList = SPContext.Current.Web.Lists[ListGuid];

            // Both fields must exist on the list under these internal names;
            // GetFieldByInternalName throws otherwise.
            StorageField = TargetList.Fields.GetFieldByInternalName("RateStorage").Id;
            RateValueField = TargetList.Fields.GetFieldByInternalName("RateValue").Id;

            ItemId = Convert.ToInt32(Page.Request.QueryString["Id"]);

        }

    }
}
