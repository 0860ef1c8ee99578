using System;
using System.Collections.Generic;
using System.ServiceModel.Activation;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using RenleDor.Helpers;

namespace RenleDor.WebServices
{
    /// <summary>
    /// Votes and comments of the pages, kept in the hidden PageRating list: one item per page, its Title holding the page url,
    /// its RateStorage the votes and its RateValue the average. Served at _vti_bin/RenleDor.SPRating/HighLightPageRating.svc
    /// and called in-process by the page rating controls.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class PageRatingService : PageRatingInterface
    {
        #region Constants
        //Placeholder the client code sends for an empty comment
        private const string EmptyComment = "[-3]";
        private const string AnonymousRatingFeatureId = "97c2f588-eb2b-46da-9eed-b5c5cecc2f01";
        #endregion

        #region Votes
        public RatingStats SetVote(string ListUrl, string RateFieldValueStr, string PageUrl, string Comment)
        {
            SPWeb CurrentWeb = SPContext.Current.Web;
            if (CurrentWeb.CurrentUser == null)
                throw new UnauthorizedAccessException(RatingMessages.GetTranslatedMessage(RatingConstants.AuthRequired, CurrentWeb.Language));

            ModeratorHelper Moderator = new ModeratorHelper(CurrentWeb);
            bool CommentApproved = !Moderator.IsValidationRequiredOnPages() || Moderator.UserIsModerator();

            return RegisterVote(ListUrl, PageUrl, CurrentWeb.CurrentUser.LoginName, CurrentWeb.CurrentUser.Name,
                Convert.ToUInt32(RateFieldValueStr), Comment, CommentApproved);
        }

        public RatingStats SetVoteAnon(string CurrentUserLoginName, string ListUrl, string RateFieldValueStr, string PageUrl, string Comment)
        {
            SPWeb CurrentWeb = SPContext.Current.Web;
            if (CurrentWeb.Features[new Guid(AnonymousRatingFeatureId)] == null)
                throw new UnauthorizedAccessException(RatingMessages.GetTranslatedMessage(RatingConstants.AnonymousAccessNotEnabledOnWeb, CurrentWeb.Language));

            ModeratorHelper Moderator = new ModeratorHelper(CurrentWeb);
            bool CommentApproved = !Moderator.IsValidationRequiredOnPages() && !Moderator.IsValidationRequiredForAnonymous();
            string UserName = WCFRestStrings.UnEscapeWCFInputParam(CurrentUserLoginName);
            //An anonymous vote may not take the name of a user of the site
            bool SiteUser = false;
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                using (SPSite Site = new SPSite(CurrentWeb.Url))
                {
                    SiteUser = ModeratorHelper.IsSiteUser(Site.RootWeb, UserName);
                }
            });
            if (SiteUser)
                throw new UnauthorizedAccessException(RatingMessages.GetTranslatedMessage(RatingConstants.AuthRequired, CurrentWeb.Language));

            return RegisterVote(ListUrl, PageUrl, UserName, UserName, Convert.ToUInt32(RateFieldValueStr), Comment, CommentApproved);
        }

        /// <summary>
        /// Stores the vote of the user in the page's item (created with the list when missing) and returns the new average
        /// </summary>
        private RatingStats RegisterVote(string ListUrl, string PageUrl, string LoginName, string FullName, uint Vote,
            string Comment, bool CommentApproved)
        {
            RatingStats Stats = new RatingStats();
            string WebUrl = SPContext.Current.Web.Url;
            string Page = WCFRestStrings.UnEscapeWCFInputParam(PageUrl);
            string CommentText = (string.IsNullOrEmpty(Comment) || Comment == EmptyComment) ? null
                : SPHttpUtility.HtmlEncode(WCFRestStrings.UnEscapeWCFInputParam(Comment));

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                using (SPSite Site = new SPSite(WebUrl))
                {
                    using (SPWeb Web = Site.OpenWeb())
                    {
                        bool UnsafeUpdateState = Web.AllowUnsafeUpdates;
                        Web.AllowUnsafeUpdates = true;
                        try
                        {
                            SPList ResultList = GetList(Web, ListUrl);
                            if (ResultList == null)
                            {
                                PageRatingHelper.CreateList(Web, ResultList);
                                ResultList = GetList(Web, ListUrl);
                            }

                            SPListItem PageItem = GetPageItem(ResultList, Page);
                            if (PageItem == null)
                            {
                                PageItem = ResultList.Items.Add();
                                PageItem[RatingConstants.UrlField] = Page;
                            }

                            using (UserVoteXmlHandler VoteHandler = new UserVoteXmlHandler())
                            {
                                object StoredVotes = PageItem[RatingConstants.RateStorageInternalName];
                                List<UserVote> Votes = VoteHandler.UnserializeUserVotes(StoredVotes == null ? null : StoredVotes.ToString());
                                //Vote 0 is a comment without a rating: the user's earlier vote stays
                                UserVote Previous = VoteHandler.FindUserVote(Votes, LoginName);
                                if (Vote == 0 && Previous != null)
                                    Vote = Previous.Vote;

                                PageItem[RatingConstants.RateStorageInternalName] = VoteHandler.SerializeUserVote(new Uri(new Uri(WebUrl), Page).AbsoluteUri, null, null,
                                    Votes, LoginName, FullName, Vote, CommentText, CommentApproved, Web);

                                List<UserVote> RatedVotes = Rated(Votes);
                                Stats.RatingAverage = (int)VoteHandler.GetVoteAverage(RatedVotes);
                                Stats.RatingCount = RatedVotes.Count;
                                PageItem[RatingConstants.RateValueInternalName] = string.Format("({0})- {1} {2}", Stats.RatingAverage, Stats.RatingCount,
                                    RatingMessages.GetTranslatedMessage(RatingConstants.Vote, Web.Language));
                            }
                            PageItem.Update();
                        }
                        finally
                        {
                            Web.AllowUnsafeUpdates = UnsafeUpdateState;
                        }
                    }
                }
            });
            return Stats;
        }
        #endregion

        #region Moderation
        /// <summary>
        /// Blanks the comment of the login on the page; moderators may blank any, users their own
        /// </summary>
        public void DeleteComment(string ListUrl, string LoginName, string PageUrl)
        {
            string Login = WCFRestStrings.UnEscapeWCFInputParam(LoginName);
            SPWeb CurrentWeb = SPContext.Current.Web;
            bool OwnComment = CurrentWeb.CurrentUser != null && string.Equals(CurrentWeb.CurrentUser.LoginName, Login, StringComparison.OrdinalIgnoreCase);
            if (!OwnComment && !new ModeratorHelper(CurrentWeb).UserIsModerator())
                throw new UnauthorizedAccessException(RatingMessages.GetTranslatedMessage(RatingConstants.AdminRequired, CurrentWeb.Language));

            string Page = WCFRestStrings.UnEscapeWCFInputParam(PageUrl);
            UpdateComment(ListUrl, Login, delegate(SPList ResultList) { return GetPageItem(ResultList, Page); }, false);
        }

        /// <summary>
        /// Approves the comment of the login on an item of any rated list; for moderators
        /// </summary>
        public void ApproveComment(string ListUrl, string LoginName, string ItemIdStr)
        {
            SPWeb CurrentWeb = SPContext.Current.Web;
            if (!new ModeratorHelper(CurrentWeb).UserIsModerator())
                throw new UnauthorizedAccessException(RatingMessages.GetTranslatedMessage(RatingConstants.AdminRequired, CurrentWeb.Language));

            UpdateComment(ListUrl, WCFRestStrings.UnEscapeWCFInputParam(LoginName),
                delegate(SPList ResultList) { return ResultList.GetItemById(Convert.ToInt32(ItemIdStr)); }, true);
        }

        private delegate SPListItem ItemFinder(SPList ResultList);

        /// <summary>
        /// Approves or blanks the comment of the login in the votes of the item
        /// </summary>
        private void UpdateComment(string ListUrl, string Login, ItemFinder FindItem, bool Approve)
        {
            string WebUrl = SPContext.Current.Web.Url;
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                using (SPSite Site = new SPSite(WebUrl))
                {
                    using (SPWeb Web = Site.OpenWeb())
                    {
                        SPList ResultList = GetList(Web, ListUrl);
                        SPListItem Item = ResultList == null ? null : FindItem(ResultList);
                        if (Item == null || Item[RatingConstants.RateStorageInternalName] == null)
                            return;

                        using (UserVoteXmlHandler VoteHandler = new UserVoteXmlHandler())
                        {
                            List<UserVote> Votes = VoteHandler.UnserializeUserVotes(Item[RatingConstants.RateStorageInternalName].ToString());
                            UserVote Vote = VoteHandler.FindUserVote(Votes, Login);
                            if (Vote == null)
                                return;

                            bool UnsafeUpdateState = Web.AllowUnsafeUpdates;
                            Web.AllowUnsafeUpdates = true;
                            try
                            {
                                Item[RatingConstants.RateStorageInternalName] = VoteHandler.SerializeUserVote(Web.Url, ResultList.ID.ToString(), Item.ID.ToString(),
                                    Votes, Vote.LoginName, Vote.FullName, Vote.Vote, Approve ? Vote.Comment : "", true, null);
                                Item.SystemUpdate(false);
                            }
                            finally
                            {
                                Web.AllowUnsafeUpdates = UnsafeUpdateState;
                            }
                        }
                    }
                }
            });
        }
        #endregion

        #region Reading
        /// <summary>
        /// The page's rating: [0] the average, [1] the number of votes, [2] the id of its item in the list, empty when it has none
        /// </summary>
        public List<string> GetAverage(string ListUrl, string PageUrl)
        {
            List<string> Result = new List<string>() { "0", "0", "" };
            List<UserVote> Votes = ReadVotes(ListUrl, PageUrl, Result);
            if (Votes != null)
            {
                using (UserVoteXmlHandler VoteHandler = new UserVoteXmlHandler())
                {
                    List<UserVote> RatedVotes = Rated(Votes);
                    Result[0] = ((int)VoteHandler.GetVoteAverage(RatedVotes)).ToString();
                    Result[1] = RatedVotes.Count.ToString();
                }
            }
            return Result;
        }

        /// <summary>
        /// The page's comments as rows of html: approved ones, and for moderators and their authors the others.
        /// Moderators and authors get the delete link.
        /// </summary>
        public List<string> GetComments(string ListUrl, string PageUrl, string DeleteImageUrl)
        {
            List<string> Comments = new List<string>();
            List<UserVote> Votes = ReadVotes(ListUrl, PageUrl, new List<string>() { "", "", "" });
            if (Votes == null)
                return Comments;

            SPWeb CurrentWeb = SPContext.Current.Web;
            bool UserIsModerator = new ModeratorHelper(CurrentWeb).UserIsModerator();
            string DeleteImage = WCFRestStrings.UnEscapeWCFInputParam(DeleteImageUrl);
            string List = WCFRestStrings.UnEscapeWCFInputParam(ListUrl);

            for (int ctr = 0; ctr < Votes.Count; ctr++)
            {
                UserVote Vote = Votes[ctr];
                bool OwnComment = CurrentWeb.CurrentUser != null && string.Equals(CurrentWeb.CurrentUser.LoginName, Vote.LoginName, StringComparison.OrdinalIgnoreCase);
                if (string.IsNullOrEmpty(Vote.Comment) || !Vote.CommentApproved && !UserIsModerator && !OwnComment)
                    continue;

                string CommentId = "PageComment" + ctr.ToString();
                string DeleteLink = (UserIsModerator || OwnComment)
                    ? string.Format("<td class=ms-vb><a title=\"{0}\" onclick=\"DeleteComment('{1}','{2}','{3}')\" href=\"#\"><img border=\"0\" src=\"{4}\"/></a></td>",
                        RatingMessages.GetTranslatedMessage(RatingConstants.RatingCommentDeleteText, CurrentWeb.Language), List,
                        SPHttpUtility.HtmlEncode(SPHttpUtility.EcmaScriptStringLiteralEncode(WCFRestStrings.EscapeWCFInputParam(Vote.LoginName))), CommentId, DeleteImage)
                    : string.Empty;

                Comments.Add(string.Format("<div id=\"{0}\"><table width=\"100%\"><tr><td title=\"{1}\" class=\"{2}\">« {3} » <i>{4} {5}</i>|</td>{6}</tr></table></div>",
                    CommentId, Vote.VoteDate.ToShortDateString(), Vote.CommentApproved ? "prcomment" : "CommentNotApproved", Vote.Comment,
                    RatingMessages.GetTranslatedMessage(RatingConstants.By, CurrentWeb.Language), SPHttpUtility.HtmlEncode(Vote.FullName), DeleteLink));
            }
            return Comments;
        }

        /// <summary>
        /// The votes that rate the page: a comment saved without a rating (vote 0) is not counted
        /// </summary>
        private static List<UserVote> Rated(List<UserVote> Votes)
        {
            return Votes.FindAll(delegate(UserVote Vote) { return Vote.Vote > 0; });
        }

        /// <summary>
        /// The votes of the page, null when the list or the page's item does not exist; Result[2] gets the item id
        /// </summary>
        private List<UserVote> ReadVotes(string ListUrl, string PageUrl, List<string> Result)
        {
            List<UserVote> Votes = null;
            string WebUrl = SPContext.Current.Web.Url;
            string Page = WCFRestStrings.UnEscapeWCFInputParam(PageUrl);

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                using (SPSite Site = new SPSite(WebUrl))
                {
                    using (SPWeb Web = Site.OpenWeb())
                    {
                        SPList ResultList = GetList(Web, ListUrl);
                        SPListItem PageItem = ResultList == null ? null : GetPageItem(ResultList, Page);
                        if (PageItem == null)
                            return;

                        Result[2] = PageItem.ID.ToString();
                        object StoredVotes = PageItem[RatingConstants.RateStorageInternalName];
                        using (UserVoteXmlHandler VoteHandler = new UserVoteXmlHandler())
                        {
                            Votes = VoteHandler.UnserializeUserVotes(StoredVotes == null ? null : StoredVotes.ToString());
                        }
                    }
                }
            });
            return Votes;
        }
        #endregion

        #region Lists
        private static SPList GetList(SPWeb Web, string ListUrl)
        {
            try
            {
                return Web.GetListFromUrl(WCFRestStrings.UnEscapeWCFInputParam(ListUrl));
            }
            catch
            {
                return null;
            }
        }

        private static SPListItem GetPageItem(SPList ResultList, string Page)
        {
            SPQuery Query = new SPQuery();
            Query.Query = string.Format("<Where><Eq><FieldRef Name=\"{0}\" /><Value Type=\"Text\">{1}</Value></Eq></Where>",
                RatingConstants.UrlField, SPHttpUtility.HtmlEncode(Page));
            SPListItemCollection Items = ResultList.GetItems(Query);
            return Items.Count > 0 ? Items[0] : null;
        }
        #endregion
    }
}
