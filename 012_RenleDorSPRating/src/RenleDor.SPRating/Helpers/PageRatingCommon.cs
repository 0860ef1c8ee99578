/*
 * Holds the data shape and the shared names that the rating features agree on. UserVote is a plain
 * property bag that XmlSerializer turns into an XML block and back, one per user vote, carrying
 * the comment, its approval flag and a timestamp. RatingConstants gathers list and field names,
 * CSS paths and classes, star pixel sizes, search property names and resource keys, so every
 * caller reads the same strings. RatingValues defines the vote scale that the stored Vote numbers
 * are read against.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using System.Web;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Administration;

namespace RenleDor.Helpers
{
    // This code file contains the UserVote class and at the end of the file RatingConstants and RatingValues, so that
    // all the rating features interact with the same logic
    
    
    /// <summary>
    /// UserVote class, instances are serialized to store user voting
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("UserVote", IsNullable = false)]
    public class UserVote
    {
        /// <summary>
        /// Backing fields only. XmlSerializer writes and reads the public read/write properties
        /// below, not these private fields, so a value reaches the stored XML only through its
        /// property.
        /// </summary>
        private string _LoginName;
        private string _FullName;
        private uint _Vote;
        private string _Comment;
        private DateTime _VoteDate;
        private bool _CommentApproved;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild a stored vote. It
        /// leaves the strings null, Vote at 0, VoteDate at DateTime.MinValue and CommentApproved
        /// false until the deserialized properties overwrite them.
        /// </summary>
        public UserVote() { }

        /// <summary>
        /// Constructor. User voting is implemented as an XML block serialized, this class holds the logic to implement the features
        /// </summary>
        public UserVote(string UserArg, string NameArg, uint VoteArg, string CommentArg, bool CommentApprovedArg)
        {
            LoginName = UserArg;
            FullName = NameArg;
            Vote = VoteArg;
            Comment = CommentArg;
            // The vote time is taken from the server's local clock when the object is built, not
            // from the caller. A deserialized vote keeps the date that was stored instead.
            VoteDate = DateTime.Now;
            CommentApproved = CommentApprovedArg;
        }

        /// <summary>
        /// Constructor. User voting is implemented as an XML block serialized, this class holds the logic to implement the features
        /// </summary>
        public UserVote(string UserArg, string NameArg, uint VoteArg, 
            string CommentArg, bool CommentApprovedArg, bool IsvalidatedByAnonymousUserArg)
        {
            // Fills the same six properties as the five-argument constructor and stamps VoteDate
            // with the current local time in the same way.
            LoginName = UserArg;
            FullName = NameArg;
            Vote = VoteArg;
            Comment = CommentArg;
            VoteDate = DateTime.Now;
            CommentApproved = CommentApprovedArg;
        }

        /// <summary>
        /// Comment approved flag
        /// </summary>
        public bool CommentApproved
        {
            get { return _CommentApproved; }
            set { _CommentApproved = value; }
        }

        /// <summary>
        /// Property initialized in the constructor, represents the login name of the user who votes
        /// </summary>
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }

        /// <summary>
        /// Property initialized in the constructor, represents the Name of the user who votes
        /// </summary>
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        /// <summary>
        /// Property initialized in the constructor, represents the vote of the user
        /// </summary>
        public uint Vote
        {
            // Vote is unsigned, so it cannot go negative. Nothing in this class limits the upper
            // end, and the RatingValues scale only names the values 0 through 5.
            get { return _Vote; }
            set { _Vote = value; }
        }

        /// <summary>
        /// Property initialized in the constructor, represents the comment of the user
        /// </summary>
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        /// <summary>
        /// Property initialized in the constructor, represents the date of the user's vote
        /// </summary>
        public DateTime VoteDate
        {
            get { return _VoteDate; }
            set { _VoteDate = value; }
        }
    }

    /// <summary>
    /// Central string and number table for the rating solution. Changing a value here changes it
    /// for every feature that reads it, including names already stored in lists and in search
    /// configuration.
    /// </summary>
    public static class RatingConstants
    {
        public const string ClientScriptKey = "PageRatingScript";
        public const string ClientCSSKey = "PageRatingScriptInclude";

        /// <summary>
        /// The three style sheets correspond to the three star sizes defined further down: mini (15
        /// px), medium (22 px) and normal (30 px).
        /// </summary>
        public const string MiniClientCSSUrl = "/_layouts/RenleDor.SPRating/ministar_rating.css";
        public const string MediumClientCSSUrl = "/_layouts/RenleDor.SPRating/medium_rating.css";
        public const string ClientCSSUrl = "/_layouts/RenleDor.SPRating/star_rating.css";
        
        //used in the hiddenlist
        public const string ResultField = "Result";

        //css class values that paint the stars
        public const string CSSRatingNoStar = "rating nostar";
        /// <summary>
        /// One CSS class per whole-star count, from nostar to fivestar. Each class pairs the shared
        /// "rating" class with the count class.
        /// </summary>
        public const string CSSRatingOneStar = "rating onestar";
        public const string CSSRatingTwoStar = "rating twostar";
        public const string CSSRatingThreeStar = "rating threestar";
        public const string CSSRatingFourStar = "rating fourstar";
        public const string CSSRatingFiveStar = "rating fivestar";

        /// <summary>
        /// Site-relative URL of the hidden list's default view. PageRatingListExists resolves the
        /// list from this path, so it has to agree with PageRatingListName, which CreateList uses
        /// as the title for the new list.
        /// </summary>
        public const string ResultListUrl = "Lists/PageRating/AllItems.aspx";
        public const string PageRatingListName = "PageRating";
        public const Int16 MaxAttempts = 3;
        public const string UrlField = "Title";
        /// <summary>
        /// VoteHistoryInternalName and RateStorageInternalName hold the same value, so both names
        /// refer to the same field.
        /// </summary>
        public const string VoteHistoryInternalName = "RateStorage";
        public const string RateValueInternalName = "RateValue";
        public const string RateStorageInternalName = "RateStorage";
        public const string RateCommentsInternalName = "RateComments";
        public const string ItemField = "Item";
        public const string UserField = "User";
        public const string DateField = "Date";
        public const string RatingField = "Rating";
        //Static Rate related listview fields
        public const string TitleField = "Title";
        public const string ListField = "List";
        public const string ExportToSpreadSheet = "ExportToSpreadSheet";
        public const string ContentTypeId = "ContentTypeId";
        public const int BlogTemplate = 9;

        /// <summary>
        /// Pixel width of one star. ClientCode multiplies the average rating by this value to size
        /// the filled bar, so an average of 3.5 at NormalStarSize gives 3.5 × 30 = 105 px.
        /// </summary>
        public const Int16 NormalStarSize = 30;
        public const Int16 MiniStarSize = 15;
        public const Int16 MediumStarSize = 22;
        
        public const string ListViewWebPart = "ListViewWebPart";

        /// <summary>
        /// Names used by the search side: the crawled properties read from list items and the
        /// managed properties they feed. The "Rating" content type values below are matched against
        /// the case-sensitive ContentType managed property.
        /// </summary>
        public const string IPolicyId = "HighLight.PagePolicy";
        public const string IPolicyName = "PageRatingPolicy";
        public const string CrawledProperty1 = "ows_RateValue";
        public const string CrawledProperty2 = "ows_ID";
        public const string CrawledProperty3 = "ows_ContentType";
        public const string ContentRatingManagedProperty1 = "ContentRating";
        public const string ContentRatingManagedProperty2 = "ContentRatingItemId";
        public const string ContentRatingManagedProperty3 = "ContentRatingContentType";
        public const string ContentRatingFilterProperty = "ContentType";
        // The managed property "ContentType" is case sensitive
        public const string ContentRatingFilterPropertyValue1 = "Document Rating";
        public const string ContentRatingFilterPropertyValue2 = "Event Rating";
        public const string ContentRatingFilterPropertyValue3 = "Item Rating";
        public const string ContentRatingFilterPropertyValue4 = "Picture Rating";
        public const string ContentRatingFilterPropertyValue5 = "Issue Rating";
        public const string ContentRatingFilterPropertyValue6 = "Link Rating";
        public const string ContentRatingScopeName = "ContentRatingScope";
        /// <summary>
        /// Placeholder tokens written in double square brackets, meant to be replaced inside text
        /// before it is used.
        /// </summary>
        public const string ContentRatingTokenCondition = "[[ratingtokencondition]]";
        public const string ContentRatingTokenLabel = "[[ratingtokenratelabel]]";
        public const string SharePointGroup = "SharePointGroup";
        public const string ModifiedByField = "Editor";
        //IP enhanced
        public const string IPExtendedRateLevel = "RateLevel";
        public const string IPExtendedRateComment = "Comment";
        public const string IPExtendedNoParticipation = "NoParticipation";
        public const string RateValueComputed = "RateValueComputed";
        /// <summary>
        /// Prefix for the keys under which rating results are cached.
        /// </summary>
        public const string RatingCachePrefix = "__RatingCachePrefix";
        public const string Link = "Link";
        public const string WebLink = "WebLink";
        public const string WebId = "WebId";
        public const string ID = "ID";

        public const string ListId = "ListId";
        public const string ListLink = "ListLink";
        public const string RateValueLink = "RateValueLink";
        public const string WebTitle = "WebTitle";
        public const string ListTitle = "ListTitle";
        public const string RateValueLinkTitle = "RateValueLinkTitle";
        public const string RateValueCount = "RateValueCount";
        public const string FileDirRef = "FileDirRef";
        public const string FileLeafRef = "FileLeafRef";

        public const string CommentLink = "CommentLink";
        public const string CommentLinkTitle = "CommentLinkTitle";
        public const string RatingCommentField = "RatingCommentField";

        public const string JobName = "RatingSystemResourcesJob";
        public const string ReportJobName = "RatingApplicationReport";
        /// <summary>
        /// Unlike the resource keys further down, this is a literal message and is not looked up in
        /// the translations.
        /// </summary>
        public const string CouldNotDeployResources = "Could not deploy/retract the resource files, the webapplication is invalid";
        public const string RatingCommentStatusField = "RatingCommentStatusField";
        public const string RatingReportList = "Rating Report List";
        public const string RatingReportAppName = "Application";
        public const string CreatedField = "CreatedField";
        public const string WikiField = "WikiField";

        public const string SitePages = "SitePages/Forms/AllPages.aspx";

        //resource keys
        public const string RateThisPage = "RateThisPage";
        public const string AuthRequired = "AuthRequired";
        public const string RatingPrompt1 = "RatingPrompt1";
        public const string RatingPrompt2 = "RatingPrompt2";
        public const string RatingPrompt3 = "RatingPrompt3";
        public const string Close = "Close";
        public const string Delete = "Delete";
        public const string DeleteAll = "DeleteAll";
        public const string DocumentRatingListReport = "DocumentRatingListReport";
        public const string AdminRequired = "AdminRequired";
        public const string Warning = "Warning";
        public const string ModeratorPageTitle = "ModeratorPageTitle";
        public const string Submit = "Submit";
        public const string Cancel = "Cancel";
        public const string NoRatings = "NoRatings";
        public const string RatingWebControlRenderError = "RatingWebControlRenderError";

        public const string ViewComments = "ViewComments";
        /// <summary>
        /// NoRating and NoRatings are different keys, so each needs its own entry in the resources.
        /// </summary>
        public const string NoRating = "NoRating";
        public const string AddYourOwn = "AddYourOwn";
        public const string PageRatingTooManyItems = "PageRatingTooManyItems";
        public const string WebRatingReport = "WebRatingReport";
        public const string PageRatingWpAnonymousError = "PageRatingWpAnonymousError";
        public const string LeaveComment = "LeaveComment";
        public const string WebIsNotABlog = "WebIsNotABlog";
        
        public const string posts_schema_blg_title = "posts_schema_blg_title";
        public const string BlogListNotFound = "BlogListNotFound";

        public const string NoComment = "NoComment";

        public const string VoteResults = "VoteResults";
        public const string VoteResultsShort = "VoteResultsShort";
        public const string Vote = "Vote";
        public const string EmptyCT = "EmptyCT";
        public const string HelpMessage = "HelpMessage";
        public const string SiteContentType = "SiteContentType";
    
        public const string Usage = "Usage";
        public const string Group = "Group";
        public const string Parent = "Parent";

        public const string PolicyDescription = "PolicyDescription";

        //client webparts string params
        public const string AllowCommentsLbl = "AllowCommentsLbl";
        public const string Chrome = "Chrome";
        public const string Big = "Big";
        public const string Small = "Small";
        public const string StarSizeLbl = "StarSizeLbl";
        public const string WebPartTitle = "WebPartTitle";
        public const string MissingCrawledProp1 = "MissingCrawledProp1";
        public const string MissingCrawledProp2 = "MissingCrawledProp2";
        public const string MissingCrawledProp3 = "MissingCrawledProp3";
        public const string RatingSearchWpConfig = "RatingSearchWpConfig";

        public const string RatingWorkflowNotValidCt = "RatingWorkflowNotValidCt";
        public const string RatingWorkflowReviewMessage = "RatingWorkflowReviewMessage";

        public const string By = "By";
        public const string ViewCommentsInPage = "ViewCommentsInPage";
        public const string RateValueCountHeader = "RateValueCountHeader";
        public const string TitleHeader = "TitleHeader";
        public const string SiteRatingReport = "SiteRatingReport";
        public const string CommentsShort = "CommentsShort";
        public const string RatingApplied = "RatingApplied";
        public const string RatingAppliedRequireApproval = "RatingAppliedRequireApproval";
        public const string NoPageComment = "NoPageComment";
        public const string CommentHelpTitle = "CommentHelpTitle";

        public const string ValidationCommentTaskDescription = "ValidationCommentTaskDescription";
        public const string ValidationCommentTaskTitle = "ValidationCommentTaskTitle";

        public const string ValidationCommentUserWarning = "ValidationCommentUserWarning";
        public const string RatingCommentApproveText = "RatingCommentApproveText";
        public const string RatingCommentDeleteText = "RatingCommentDeleteText";

        /// <summary>
        /// ClientCode passes the translated text for this key to string.Format with
        /// MaxCommentLength, so the resource text must contain a {0} slot for the number.
        /// </summary>
        public const string NumCharsAllowed = "NumCharsAllowed";

        public const string RatingModeratorMissingModerators = "RatingModeratorMissingModerators";

        public const string ChooseLabel = "ChooseLabel";
        public const string SaveYourComment = "SaveYourComment";
        public const string ShowRatingsWebPartWpTitle = "ShowRatingsWebPartWpTitle";
        public const string WelcomeMessage = "WelcomeMessage";
        public const string WelcomePage = "WelcomePage";
        public const string InvalidListReport = "InvalidListReport"; //* string resource
        public const string NoDiscussionReport = "NoDiscussionReport"; //* string resource

        public const string ValidationCommentTaskRelatedItem = "ValidationCommentTaskRelatedItem";

        public const string AnonymousAccessNotEnabledOnWeb = "AnonymousAccessNotEnabledOnWeb";
        public const string LeaveCommentLong = "LeaveCommentLong";
        public const string YourEmail = "YourEmail";
    }

    /// <summary>
    /// The vote scale. Choose is 0 and the five named ratings run from 1 to 5, giving six values,
    /// the same number as the six star CSS classes.
    /// </summary>
    public static class RatingValues
    {
        public enum VotingValues
        {
            Choose = 0,
            Poor = 1,
            Low = 2,
            Good = 3,
            High = 4,
            Excellent = 5
        };
    }
}
