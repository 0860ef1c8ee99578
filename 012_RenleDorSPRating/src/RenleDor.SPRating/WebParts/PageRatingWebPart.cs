/*
 * Renders a five-star page rating widget, with an optional comment box, as a SharePoint web part.
 * OnPreRender turns the shared settings into a star pixel size, a jQuery corner script and a
 * comment length limit. It stores the last two on the static PageRatingHelper and adds the
 * matching stylesheet and client script to the page. Render makes sure the rating list exists,
 * asks PageRatingService for the current page's entry and picks an HTML template by rating state,
 * comment permission and length limit. StarSizeValue is set only in OnPreRender and GetComments
 * reads the RatingSrv that Render creates, so OnPreRender must run before Render.
 */
#region .NET Using statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

#endregion .NET Using statements

#region Imports

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using RenleDor.Helpers;
using RenleDor.WebServices;

#endregion Imports

namespace RenleDor.WebParts
{
    /// <summary>
    /// Web part whose shared personalizable properties drive both the client script registered in
    /// OnPreRender and the markup written in Render.
    /// </summary>
    public class PageRatingWebPart : WebPart
    {
       #region Fields
        /// <summary>
        /// Selected comment box colour; Render turns it into an inline CSS background-color
        /// declaration, and None leaves the style empty.
        /// </summary>
        private CommentBackGroundColors _CommentBackGroundColor;
        /// <summary>
        /// Keyword for the corner effect; OnPreRender and Render compare it with case-sensitive
        /// string literals, so the exact spelling matters.
        /// </summary>
        private string _jQueryCornerAnimation;
        /// <summary>
        /// Defaults to true, so a newly added part shows the comment box until an editor turns it
        /// off.
        /// </summary>
        private bool _AllowComments = true;
        private bool _ViewCommentsInPage = false;
        private bool _UrlBehavior = false;
        /// <summary>
        /// Zero means unlimited; Render treats any value of 0 or less that way and then emits the
        /// templates without the CheckLength and SetCurrentLength handlers.
        /// </summary>
        private int _CommentMaxLength = 0;
        /// <summary>
        /// Starts empty; CreateChildControls replaces an empty value with the bundled recycle bin
        /// image path.
        /// </summary>
        private string _DeletePictureUrl = "";
        /// <summary>
        /// Starts empty; CreateChildControls replaces an empty value with the bundled comment edit
        /// image path.
        /// </summary>
        private string _CommentPictureUrl = "";
        #endregion
        /// <summary>
        /// Filled by PageRatingHelper.PageRatingListExists through its ref parameter; Render later
        /// reads its ID for the item report link.
        /// </summary>
        SPList ResultList = null;
        /// <summary>
        /// Pixel width of one star, chosen from Stars in OnPreRender and multiplied by the rating
        /// value in Render to size the filled bar.
        /// </summary>
        short StarSizeValue = 0;
        /// <summary>
        /// Created anew on each Render and then reused by GetComments, which therefore works only
        /// after Render has assigned it.
        /// </summary>
        PageRatingService RatingSrv = null;
        /// <summary>
        /// Language identifier of the current web, read at the start of Render and passed to every
        /// RatingMessages lookup there.
        /// </summary>
        uint Language = 0;
        protected StarsSize _Stars;

        #region Properties
        /// <summary>
        /// Comment box BackGround color
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [DefaultValue(CommentBackGroundColors.None)]
        [Category("Rating System - Page Rating")]
        [WebDisplayName("Comment box color")]
        [WebDescription("Comment box color")]
        [WebBrowsable(true)]
        public CommentBackGroundColors CommentBackGroundColor
        {
            // Shared scope means one stored value applies to every user who views the page.
            get { return _CommentBackGroundColor; }
            set { _CommentBackGroundColor = value; }
        }
        /// <summary>
        /// Comment box effecto of apparition
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [WebDisplayName("Comment box effect")]
        [Category("Rating System - Page Rating")]
        [WebDescription("Comment box effect")]
        [WebBrowsable(false)]
        [DefaultValue("None")]
        public string JQueryCornerAnimation
        {
            // Not WebBrowsable, so the standard tool pane hides it; CreateEditorParts adds the
            // separate PageRatingEditorPart titled for the corner animation.
            get { return _jQueryCornerAnimation; }
            set { _jQueryCornerAnimation = value; }
        }

        /// <summary>
        /// Comments max length
        /// </summary>
        [DefaultValue(0)]
        [Personalizable(PersonalizationScope.Shared)]
        [WebDisplayName("Comment max length (0=unlimited)")]
        [WebDescription("Comment max length (0=unlimited)")]
        [Category("Rating System - Page Rating")]
        [WebBrowsable(true)]
        public int CommentMaxLength
        {
            // A positive value is also copied to PageRatingHelper.MaxCommentLength in OnPreRender
            // and selects the templates that count typed characters.
            get { return _CommentMaxLength; }
            set { _CommentMaxLength = value; }
        }

        /// <summary>
        /// Disable or enable comments in the comment box
        /// </summary>
        [WebBrowsable(true)]
        [WebDisplayName("Allow users to comment pages")]
        [WebDescription("Allow users to comment pages")]
        [Personalizable(PersonalizationScope.Shared)]
        [Category("Rating System - Page Rating")]
        public bool AllowComments
        {
            // When false, Render writes only the stars, the participation area and the comment box
            // header, which is empty except for anonymous users on a web with the checked feature.
            get { return _AllowComments; }
            set { _AllowComments = value; }
        }

        /// <summary>
        /// Comments are shown in another window or directly in the page
        /// </summary>
        [WebDescription("Comments are shown directly in the page")]
        [WebDisplayName("Comments are shown directly in the page")]
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [Category("Rating System - Page Rating")]
        public bool ViewCommentsInPage
        {
            // True places the comment list inside the widget through GetComments; false instead
            // adds a link cell that opens the item report in a new window through GetViewComments.
            get { return _ViewCommentsInPage; }
            set { _ViewCommentsInPage = value; }
        }
        /// <summary>
        /// Consider URL variations when rating a page
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [Category("Rating System - Page Rating")]
        [WebDisplayName("Consider URL Variation")]
        [WebDescription("Consider URL Variation")]
        public bool UrlBehavior
        {
            // Passed as the first argument of every PageRatingHelper.GetPageUrl call and to
            // ClientCode, so the average lookup and the comment lookup resolve the same page key.
            get { return _UrlBehavior; }
            set { _UrlBehavior = value; }
        }
        /// <summary>
        /// DefaultValue only tells the designer the default; the field is actually filled in
        /// CreateChildControls.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [DefaultValue("/_layouts/images/RenleDor.SPRating/RECYCBIN.GIF")]
        [Category("Rating System - Page Rating")]
        [WebDisplayName("Delete icon Image URL")]
        [WebDescription("Delete icon Image URL")]
        public string DeletePictureUrl
        {
            // Passed both to the client script and to RatingSrv.GetComments.
            get { return _DeletePictureUrl; }
            set { _DeletePictureUrl = value; }
        }
        /// <summary>
        /// DefaultValue does not assign the field; CreateChildControls supplies this path when the
        /// stored value is empty.
        /// </summary>
        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [DefaultValue("/_layouts/images/RenleDor.SPRating/COMEDIT.GIF")]
        [Category("Rating System - Page Rating")]
        [WebDisplayName("Comment icon Image URL")]
        [WebDescription("Comment icon Image URL")]
        public string CommentPictureUrl
        {
            // Used as the image of the link that saves a comment, which calls the vote function
            // with a rating of 0.
            get { return _CommentPictureUrl; }
            set { _CommentPictureUrl = value; }
        }

        /// <summary>
        /// 5 small, 5 medium or 5 big stars
        /// </summary>
        [WebBrowsable(true)]
        [DefaultValue(StarsSize.Big)]
        [Personalizable(PersonalizationScope.Shared)]
        [Category("Rating System - Page Rating")]
        [WebDisplayName("Stars Size")]
        [WebDescription("Stars Size")]
        public StarsSize Stars
        {
            // Drives both StarSizeValue and the stylesheet choice in OnPreRender, so the CSS star
            // size and the computed bar width stay in step.
            get { return _Stars; }
            set { _Stars = value; }
        }
        #endregion

        /// <summary>
        /// Fills in the two image URLs because DefaultValueAttribute never assigns a property
        /// value; without this step an empty personalized value would render an image with no
        /// source.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Setting the properties here also changes the personalized values that the part holds
            // for this request.
            if (string.IsNullOrEmpty(DeletePictureUrl)) DeletePictureUrl = "/_layouts/images/RenleDor.SPRating/RECYCBIN.GIF";
            if (string.IsNullOrEmpty(CommentPictureUrl)) CommentPictureUrl = "/_layouts/images/RenleDor.SPRating/COMEDIT.GIF";
        }
        /// <summary>
        /// Puts the corner animation editor in front of whatever editor parts the base class
        /// creates, so the hidden JQueryCornerAnimation property can still be edited.
        /// </summary>
        public override EditorPartCollection CreateEditorParts()
        {
            //Add all the webpart's editorparts to one list.
            List<EditorPart> editors = new List<EditorPart>(1);
            //Instantiate and add provider editor part.
            EditorPart CornerEditorPart = new PageRatingEditorPart();
            // Prefixing the part's own ID keeps the editor ID distinct when several rating parts
            // sit on one page.
            CornerEditorPart.ID = this.ID + "_PageRatingEditor";
            CornerEditorPart.Title = "Comment Box jQuery corner animation";
            editors.Add(CornerEditorPart);
            //Add those editorparts to existing editor parts, if any.
            EditorPartCollection baseParts = base.CreateEditorParts();
            // This constructor copies the base collection and appends the custom editor to it.
            return new EditorPartCollection(baseParts, editors);
        }
        /// <summary>
        /// Turns the settings into values used later: the star pixel width for Render, the corner
        /// script and length limit on PageRatingHelper, and the stylesheet and client script on the
        /// page.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Only the three enum members are handled; StarSizeValue keeps its previous value,
            // initially 0, for any other value.
            switch (Stars)
            {
                case StarsSize.Big:
                    StarSizeValue = RatingConstants.NormalStarSize;
                    break;
                case StarsSize.Medium:
                    StarSizeValue = RatingConstants.MediumStarSize;
                    break;
                case StarsSize.Small:
                    StarSizeValue = RatingConstants.MiniStarSize;
                    break;
            }
            // Maps the stored keyword to a jQuery corner call on #TextAreaHolder, the div that
            // wraps the comment textarea in every template that has a comment box.
            switch (JQueryCornerAnimation)
            {
                // round calls corner() with no argument, while every other keyword is passed as
                // the argument string.
                case "round":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner();";
                    break;
                case "bevel":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('bevel');";
                    break;
                case "notch":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('notch');";
                    break;
                case "bite":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('bite');";
                    break;
                case "cool":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('cool');";
                    break;
                case "sharp":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('sharp');";
                    break;
                case "slide":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('slide');";
                    break;
                case "jut":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('jut');";
                    break;
                case "curl":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('curl');";
                    break;
                case "tear":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('tear');";
                    break;
                case "fray":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('fray');";
                    break;
                case "wicked":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('wicked');";
                    break;
                case "sculpt":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('sculpt');";
                    break;
                case "long":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('long');";
                    break;
                case "dogear":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('dogear');";
                    break;
                case "dog2":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('dog2');";
                    break;
                case "dog3":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('dog3');";
                    break;
                // Some keywords pack a size into the name: dog20 becomes corner('dog 20px'),
                // dog230 becomes 'dog2 30px' and dog330 becomes 'dog3 30px'.
                case "dog20":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('dog 20px');";
                    break;
                case "dog230":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('dog2 30px');";
                    break;
                case "dog330":
                    PageRatingHelper.jQueryCommentEffect = "$('#TextAreaHolder').corner('dog3 30px');";
                    break;
                // Any unrecognized keyword, null included, stores the literal none on the helper.
                default:
                    PageRatingHelper.jQueryCommentEffect = "none";
                    break;
            }
            // Written to the static helper, which shares this limit as state rather than receiving
            // it as an argument.
            PageRatingHelper.MaxCommentLength = CommentMaxLength;
            ModeratorHelper Helper = new ModeratorHelper(SPContext.Current.Web);
            // The stylesheet and the script block are added together inside this one check, so the
            // CSS follows the same star size whose pixel value is handed to ClientCode.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("PageRatingScript"))
            {
                CssRegistration TmpStyle = new CssRegistration();
                // Each star size has its own stylesheet under the layouts folder; the choice must
                // agree with the StarSizeValue chosen above.
                switch (Stars)
                {
                    case StarsSize.Big:
                        TmpStyle.Name = "/_layouts/RenleDor.SPRating/star_rating.css";
                        break;
                    case StarsSize.Medium:
                        TmpStyle.Name = "/_layouts/RenleDor.SPRating/medium_rating.css";
                        break;
                    case StarsSize.Small:
                        TmpStyle.Name = "/_layouts/RenleDor.SPRating/ministar_rating.css";
                        break;
                }
                // Adds the link to the page header, so the page must have a server-side head
                // element or Page.Header is null.
                Page.Header.Controls.Add(TmpStyle);
                // Registered under this part's runtime type with the key PageRatingScript;
                // ClientCode receives the star size, comment flag, URL flag and delete image.
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "PageRatingScript", PageRatingHelper.ClientCode(Page, StarSizeValue, AllowComments, UrlBehavior, DeletePictureUrl));
            }
        }
        /// <summary>
        /// One label per instance; Render fills its text only when an exception is caught, and the
        /// finally block shows it only then.
        /// </summary>
        System.Web.UI.WebControls.Label ErrorMessage = new System.Web.UI.WebControls.Label();
        /// <summary>
        /// Writes the widget markup after the base output: it ensures the rating list exists, gets
        /// the page's rating data, picks a template and writes it, or writes the error label when a
        /// step throws.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            string WebWidth = null;
            string CommentStyle = string.Empty;
            // Read before the try block so every translated message below uses the current web's
            // language.
            Language = SPContext.Current.Web.Language;
            base.Render(writer);
            try
            {
                bool Result = true;
                // PageRatingListExists both tests for the list and sets ResultList through ref;
                // CreateList runs only when that test fails.
                if (!PageRatingHelper.PageRatingListExists(ref ResultList, SPContext.Current.Web))
                {
                    Result = PageRatingHelper.CreateList(SPContext.Current.Web, ResultList);
                }
                // When the list neither existed nor could be created, nothing beyond the base
                // output is written.
                if (Result)
                {
                    // Builds the inline CSS for the comment box from the chosen colour; None has
                    // no case, so CommentStyle stays empty and the box keeps its default
                    // background.
                    switch (CommentBackGroundColor)
                    {
                        case CommentBackGroundColors.Blue:
                            CommentStyle = "background-color:#0000FF";
                            break;
                        case CommentBackGroundColors.Red:
                            CommentStyle = "background-color:#FF0000";
                            break;
                        case CommentBackGroundColors.Green:
                            CommentStyle = "background-color:#00FF00";
                            break;
                        case CommentBackGroundColors.Turquoise:
                            CommentStyle = "background-color:#00FFFF";
                            break;
                        case CommentBackGroundColors.LighGrey:
                            CommentStyle = "background-color:#C0C0C0";
                            break;
                        case CommentBackGroundColors.LightBlue:
                            CommentStyle = "background-color:#0000FF";
                            break;
                        case CommentBackGroundColors.DarkGrey:
                            CommentStyle = "background-color:#808080";
                            break;
                        case CommentBackGroundColors.LightPurple:
                            CommentStyle = "background-color:#FF0080";
                            break;
                        case CommentBackGroundColors.Orange:
                            CommentStyle = "background-color:#FF8040";
                            break;
                        case CommentBackGroundColors.DarkPurple:
                            CommentStyle = "background-color:#800080";
                            break;
                        case CommentBackGroundColors.Brown:
                            CommentStyle = "background-color:#804000";
                            break;
                        case CommentBackGroundColors.Yellow:
                            CommentStyle = "background-color:#FFFF00";
                            break;
                        case CommentBackGroundColors.PastelGreen:
                            CommentStyle = "background-color:#00FF00";
                            break;
                        case CommentBackGroundColors.Pink:
                            CommentStyle = "background-color:#FF00FF";
                            break;
                    }
                    // Assigned before GetComments can run, because the template arguments below
                    // call GetComments.
                    RatingSrv = new PageRatingService();
                    // The page key comes from GetPageUrl with the UrlBehavior flag; the result is
                    // read as three entries: a rating value, a vote count and an ID.
                    List<string> RatingInfo = RatingSrv.GetAverage("Lists/PageRating/AllItems.aspx", PageRatingHelper.GetPageUrl(UrlBehavior, Page,false));
                    // Convert.ToInt16 needs a whole number string, for example an entry of 4 gives
                    // four times StarSizeValue pixels; any other text throws and the catch shows
                    // the message.
                    WebWidth = (Convert.ToInt16(RatingInfo[0]) * StarSizeValue).ToString();
                    StringBuilder RatingDiv = new StringBuilder();
                    // Shown as the tooltip of the stars cell, for example 12 followed by the
                    // translated Vote text.
                    string Votes = string.Format("{0} {1}", RatingInfo[1], RatingMessages.GetTranslatedMessage("Vote", Language));
                    string ClickingStar;
                    string CommentBoxHeader;
                    // Markup is built only in browse mode; in edit or design mode RatingDiv stays
                    // empty and an empty string is written.
                    if (WebPartManager.DisplayMode == WebPartManager.BrowseDisplayMode)
                    {
                        // An unfinished JavaScript call: each template appends the list URL and a
                        // score, so a three-star click runs
                        // SetVote('','Lists/PageRating/AllItems.aspx',3);.
                        ClickingStar = "SetVote('',";
                        CommentBoxHeader = AllowComments ? "<br/><table><tr><td>" + RatingMessages.GetTranslatedMessage("LeaveCommentLong", Language) + "</td></tr></table><br/>" : string.Empty;
                        // A null CurrentUser means an anonymous visitor, who has to give an e-mail
                        // address before the vote call runs.
                        if (SPContext.Current.Web.CurrentUser == null)
                        {
                            // The SPFeatureCollection indexer returns null when the feature with
                            // that ID is not activated on the web.
                            if (SPContext.Current.Web.Features[new Guid("97c2f588-eb2b-46da-9eed-b5c5cecc2f01")] != null)
                            {
                                // Reads the address from the RatingEmailAddress input and passes
                                // it as SetVote's first argument once validation succeeds.
                                ClickingStar = "if(ValidateEmailAddressFromButton('RatingEmailAddress')) SetVote(document.getElementById('RatingEmailAddress').value,";
                                // Replaces the header with the e-mail input that the ClickingStar
                                // script above reads, even when AllowComments is false.
                                CommentBoxHeader = "<br/><table width=\"100%\"><tr><td align='center'>" + RatingMessages.GetTranslatedMessage("YourEmail", Language) + "</td></tr><tr><td><input type=\"Text\" id=\"RatingEmailAddress\" OnKeyUp=\"ValidateEmailAddress(this);\"/></td></tr></table><br/>";
                            }
                            else
                            {
                                // Shows the translated message when the address check fails and
                                // otherwise votes with that address; the header keeps its earlier
                                // value in this branch.
                                ClickingStar = "if(!ValidateEmailAddressFromButton('RatingEmailAddress')) alert('" + RatingMessages.GetTranslatedMessage("AnonymousAccessNotEnabledOnWeb", Language) + "'); else SetVote(document.getElementById('RatingEmailAddress').value,";
                            }
                        }
                        // A non-empty third entry selects the layout with the collapsible comment
                        // box and the comment list or report link; an empty one selects the
                        // unrated layout below.
                        if (!string.IsNullOrEmpty(RatingInfo[2]) && AllowComments)
                        {
                            string RatedPageTemplate;
                            // The two templates differ only in length handling: the limited one
                            // adds CheckLength and SetCurrentLength handlers, a
                            // CommentLengthDisplay div and a title on the save image.
                            if (CommentMaxLength <= 0)
                            {
                                // Text concatenated into the template becomes part of the format
                                // string, so a brace in ClickingStar, CommentBoxHeader or a
                                // translated message would make AppendFormat throw;
                                // brace-containing scripts are passed as arguments instead.
                                RatedPageTemplate = "<table><tr><td id=\"HighLightNumVotes\" title=\"{2}\" ><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar+ "'{1}',1);\">1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\""+ClickingStar+
                                "'{1}',2);\" >2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\""+ ClickingStar+
                                "'{1}',3);\" >3</a></li>"+
                                "\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar+
                                "'{1}',4);\" >4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar+
                                "'{1}',5);\" >5</a></li></ul></td></tr></table><table><tr><td class=\"prcomment-header\">{6}<img id=\"RatingCommentPic\" src=\"/_layouts/images/RenleDor.SPRating/dlmax.gif\" onclick=\"{9}\"/></td></tr>" +
                                "<tr><td><div style=\"display:none\" id=\"RatingCommentBox\"><table><tr><td colspan=\"3\"><div style=\"text-align:center;{10}\" id=\"TextAreaHolder\">" + CommentBoxHeader + "<textarea style=\"overflow:hidden;border:none;{10}\" title=\"" +
                                RatingMessages.GetTranslatedMessage("CommentHelpTitle", Language) + "\" id=\"RatingCommentBoxTxtArea\" style=\"overflow:hidden\" rows=5 cols=25></textarea><br/></div>" +
                                "</td><td><a href=\"#\" onclick=\"" + ClickingStar+ "'{1}',0);\"><img border=\"0\" src=\"{11}\"/></a></td>{8}</tr></table></div></td></tr>" +
                                "{7}<tr><td class='ms-vb'></td></tr><tr><td class='ms-vb'><div class='ms-vb' id=\"UserParticipation\"></div></td></tr></table>";
                            }
                            else
                            {
                                RatedPageTemplate = "<table><tr><td id=\"HighLightNumVotes\" title=\"{2}\" ><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',1);\">1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar +
                                "'{1}',2);\" >2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar +
                                "'{1}',3);\" >3</a></li>" +
                                "\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar +
                                "'{1}',4);\" >4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar +
                                "'{1}',5);\" >5</a></li></ul></td></tr></table><table><tr><td class=\"prcomment-header\">{6}<img id=\"RatingCommentPic\" src=\"/_layouts/images/RenleDor.SPRating/dlmax.gif\" onclick=\"{9}\"/></td></tr>" +
                                "<tr><td><div style=\"display:none\" id=\"RatingCommentBox\"><table><tr><td colspan=\"3\"><div style=\"text-align:center;{10}\" id=\"TextAreaHolder\">" + CommentBoxHeader + "<textarea onkeydown=\"return CheckLength(this,event);\" onkeyup=\"SetCurrentLength('CommentLengthDisplay','RatingCommentBoxTxtArea')\" style=\"overflow:hidden;border:none;{10}\" title=\"" +
                                RatingMessages.GetTranslatedMessage("CommentHelpTitle", Language) + "\" id=\"RatingCommentBoxTxtArea\" style=\"overflow:hidden\" rows=5 cols=25></textarea><br/></div>" +
                                "<div style=\"text-align:right\" id=\"CommentLengthDisplay\"></div></td><td><a href=\"#\" onclick=\"" + ClickingStar + "'{1}',0);\"><img title=\"{12}\" border=\"0\" src=\"{11}\"/></a></td>{8}</tr></table></div></td></tr>" +
                                "{7}<tr><td class='ms-vb'></td></tr><tr><td class='ms-vb'><div class='ms-vb' id=\"UserParticipation\"></div></td></tr></table>";
                            }
                            // Slots: 0 width, 1 list URL, 2 vote tooltip, 3 web URL, 4 encoded
                            // list ID, 5 item ID, 6 header text, 7 in-page comments, 8 report link
                            // cell, 9 toggle script, 10 style, 11 save image, 12 save title; 3, 4
                            // and 5 are not referenced by these templates.
                            RatingDiv.AppendFormat(RatedPageTemplate, WebWidth, "Lists/PageRating/AllItems.aspx", Votes, SPContext.Current.Web.Url, Page.Server.UrlEncode(ResultList.ID.ToString()), RatingInfo[2],
                                RatingMessages.GetTranslatedMessage("LeaveComment", Language),GetComments(), GetViewComments(SPContext.Current.Web.Url, Page.Server.UrlEncode(ResultList.ID.ToString()), RatingInfo[2])
                                , JQueryCornerAnimation != "none" ? "if(this.src.indexOf('dlmin')!=-1){this.src='/_layouts/images/RenleDor.SPRating/dlmax.gif';document.getElementById('RatingCommentBox').style.display='none';}else{this.src='/_layouts/images/RenleDor.SPRating/dlmin.gif';document.getElementById('RatingCommentBox').style.display='block';$('#RatingCommentBoxTxtArea').focus();}" :
                                "if(this.src.indexOf('dlmin')!=-1){this.src='/_layouts/images/RenleDor.SPRating/dlmax.gif';$('#RatingCommentBox').fadeOut('slow');}else{this.src='/_layouts/images/RenleDor.SPRating/dlmin.gif';$('#RatingCommentBox').fadeIn('slow');$('#RatingCommentBoxTxtArea').focus();}", CommentStyle, CommentPictureUrl,RatingMessages.GetTranslatedMessage("SaveYourComment",Language));

                        }
                        else if (string.IsNullOrEmpty(RatingInfo[2]) && AllowComments)
                        {
                            // Unrated pages open the comment box when the pointer moves over the
                            // stars cell instead of through a toggle image, and close it from the
                            // header image.
                            string UnratedPageTemplate = null;
                            // Four variants come from two choices: a positive CommentMaxLength
                            // adds the length handlers and counter, and the keyword none picks
                            // jQuery fades instead of setting display directly.
                            if (CommentMaxLength > 0)
                            {
                                // Comparison is ordinal and case-sensitive, so a null value or
                                // None takes the direct display branch.
                                if (JQueryCornerAnimation == "none")
                                    UnratedPageTemplate = "<table><tr><td id=\"HighLightNumVotes\" title=\"{2}\" onmouseover=\"$('#RatingCommentBox').fadeIn('slow');\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',1);\" >1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',2);\" >2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',3);\" >3</a></li>\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',4);\" >4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',5);\" >5</a></li></ul></td></tr><tr><td><div style=\"display:none\" id=\"RatingCommentBox\"><table><tr><td class=\"prcomment-header\">{3} <img src=\"/_layouts/images/RenleDor.SPRating/dlmax.gif\" onclick=\"$('#RatingCommentBox').fadeOut('slow');\"/></td></tr><tr><td colspan=\"2\"><div style=\"text-align:center;{5}\" id=\"TextAreaHolder\">" + CommentBoxHeader + "<textarea onkeydown=\"return CheckLength(this,event);\" onkeyup=\"SetCurrentLength('CommentLengthDisplay','RatingCommentBoxTxtArea')\" style=\"overflow:hidden;border:none;{5}\" title=\"" + RatingMessages.GetTranslatedMessage("CommentHelpTitle", Language) + "\" id=\"RatingCommentBoxTxtArea\" style=\"overflow:hidden\" rows=5 cols=25></textarea><br/></div><div style=\"text-align:right\" id=\"CommentLengthDisplay\"></div></td><td><a href=\"#\" onclick=\"" + ClickingStar + "'{1}',0);\"><img title=\"{7}\" border=\"0\" src=\"{6}\"/></a></td></tr></table></div></td></tr>{4}<tr><td class=\"ms-vb\"><div id=\"UserParticipation\"></div></td></tr></table>";
                                else
                                    UnratedPageTemplate = "<table><tr><td id=\"HighLightNumVotes\" title=\"{2}\" onmouseover=\"document.getElementById('RatingCommentBox').style.display='block';\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',1);\" >1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',2);\" >2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',3);\" >3</a></li>\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',4);\" >4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',5);\" >5</a></li></ul></td></tr><tr><td><div style=\"display:none\" id=\"RatingCommentBox\"><table><tr><td class=\"prcomment-header\">{3} <img src=\"/_layouts/images/RenleDor.SPRating/dlmax.gif\" onclick=\"document.getElementById('RatingCommentBox').style.display='none';\"/></td></tr><tr><td colspan=\"2\"><div style=\"text-align:center;{5}\" id=\"TextAreaHolder\">" + CommentBoxHeader + "<textarea onkeydown=\"return CheckLength(this,event);\" onkeyup=\"SetCurrentLength('CommentLengthDisplay','RatingCommentBoxTxtArea')\" style=\"overflow:hidden;border:none;{5}\" title=\"" + RatingMessages.GetTranslatedMessage("CommentHelpTitle", Language) + "\" id=\"RatingCommentBoxTxtArea\" style=\"overflow:hidden\" rows=5 cols=25></textarea><br/></div><div style=\"text-align:right\" id=\"CommentLengthDisplay\"></div></td><td><a href=\"#\" onclick=\"" + ClickingStar + "'{1}',0);\"><img title=\"{7}\" border=\"0\" src=\"{6}\"/></a></td></tr></table></div></td></tr>{4}<tr><td class=\"ms-vb\"><div id=\"UserParticipation\"></div></td></tr></table>";
                            }
                            else
                            {
                                if (JQueryCornerAnimation == "none")
                                    UnratedPageTemplate = "<table><tr><td id=\"HighLightNumVotes\" title=\"{2}\" onmouseover=\"$('#RatingCommentBox').fadeIn('slow');\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',1);\" >1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',2);\" >2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',3);\" >3</a></li>\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',4);\" >4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',5);\" >5</a></li></ul></td></tr><tr><td><div style=\"display:none\" id=\"RatingCommentBox\"><table><tr><td class=\"prcomment-header\">{3} <img src=\"/_layouts/images/RenleDor.SPRating/dlmax.gif\" onclick=\"$('#RatingCommentBox').fadeOut('slow');\"/></td></tr><tr><td colspan=\"2\"><div style=\"text-align:center;{5}\" id=\"TextAreaHolder\">" + CommentBoxHeader + "<textarea style=\"overflow:hidden;border:none;{5}\" title=\"" + RatingMessages.GetTranslatedMessage("CommentHelpTitle", Language) + "\" id=\"RatingCommentBoxTxtArea\" style=\"overflow:hidden\" rows=5 cols=25></textarea><br/></div></td><td><a href=\"#\" onclick=\"" + ClickingStar + "'{1}',0);\"><img title=\"{7}\" border=\"0\" src=\"{6}\"/></a></td></tr></table></div></td></tr>{4}<tr><td class=\"ms-vb\"><div id=\"UserParticipation\"></div></td></tr></table>";
                                else
                                    UnratedPageTemplate = "<table><tr><td id=\"HighLightNumVotes\" title=\"{2}\" onmouseover=\"document.getElementById('RatingCommentBox').style.display='block';\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',1);\" >1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',2);\" >2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',3);\" >3</a></li>\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',4);\" >4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',5);\" >5</a></li></ul></td></tr><tr><td><div style=\"display:none\" id=\"RatingCommentBox\"><table><tr><td class=\"prcomment-header\">{3} <img src=\"/_layouts/images/RenleDor.SPRating/dlmax.gif\" onclick=\"document.getElementById('RatingCommentBox').style.display='none';\"/></td></tr><tr><td colspan=\"2\"><div style=\"text-align:center;{5}\" id=\"TextAreaHolder\">" + CommentBoxHeader + "<textarea style=\"overflow:hidden;border:none;{5}\" title=\"" + RatingMessages.GetTranslatedMessage("CommentHelpTitle", Language) + "\" id=\"RatingCommentBoxTxtArea\" style=\"overflow:hidden\" rows=5 cols=25></textarea><br/></div></td><td><a href=\"#\" onclick=\"" + ClickingStar + "'{1}',0);\"><img title=\"{7}\" border=\"0\" src=\"{6}\"/></a></td></tr></table></div></td></tr>{4}<tr><td class=\"ms-vb\"><div id=\"UserParticipation\"></div></td></tr></table>";
                            }
                            // Slots: 0 width, 1 list URL, 2 vote tooltip, 3 header text, 4 in-page
                            // comments, 5 style, 6 save image, 7 save title; this layout has no
                            // report link.
                            RatingDiv.AppendFormat(UnratedPageTemplate, WebWidth, "Lists/PageRating/AllItems.aspx", Votes, RatingMessages.GetTranslatedMessage("LeaveComment", Language), GetComments(), CommentStyle, CommentPictureUrl, RatingMessages.GetTranslatedMessage("SaveYourComment", Language));
                        }
                        else if (!AllowComments)
                        {
                            // Without comments only the stars, the participation area and
                            // CommentBoxHeader in slot 3 are written, so anonymous voters on a web
                            // with the feature still get the e-mail input.
                            RatingDiv.AppendFormat("<table><tr><td id=\"HighLightNumVotes\" title=\"{2}\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:{0}px;\"></li><li border=\"0\"><a class=\"one-star\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',1);\" >1</a></li><li><a class=\"two-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',2);\" >2</a></li><li><a class=\"three-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',3);\" >3</a></li>\t<li><a class=\"four-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',4);\" >4</a></li><li><a class=\"five-stars\" href=\"#HighLightAnchor\" onclick=\"" + ClickingStar + "'{1}',5);\" >5</a></li></ul></td></tr><tr><td class=\"ms-vb\"><div id=\"UserParticipation\"></div></td></tr><tr><td>{3}</td></tr></table>", WebWidth, "Lists/PageRating/AllItems.aspx", Votes, CommentBoxHeader);
                        }
                    }
                    // Written only when the list check succeeded, so an exception above skips it
                    // and leaves just the error label.
                    writer.Write(RatingDiv.ToString());
                }

            }
            catch (Exception ex)
            {
                // Only the message is kept; the stack trace is discarded.
                ErrorMessage.Text = ex.Message;
            }
            finally
            {
                // Runs on every path, but the label is added and rendered only when an exception
                // has filled its text.
                if (!string.IsNullOrEmpty(ErrorMessage.Text))
                {
                    // Adding the label to Controls before RenderControl ties it to this part's
                    // control tree during rendering.
                    Controls.Add(ErrorMessage);
                    ErrorMessage.RenderControl(writer);
                }
            }
        }
        /// <summary>
        /// Fills template slot 8: returns null when comments are shown in the page, which
        /// AppendFormat writes as nothing, or a table cell linking to ItemReport.aspx.
        /// </summary>
        private string GetViewComments(string Url, string List, string Id)
        {
            if(ViewCommentsInPage) return null;
            // The link opens in a new window and passes the list ID, the item ID and
            // PageBehavior=1 in the query string; Url and List are inserted as given.
            return "<td><a target=\"_blank\" href=\"" + Url + "/_layouts/RenleDor.SPRating/ItemReport.aspx?List=" + List + "&ID=" + Id + "&PageBehavior=1\" title=\"View comments\"><img border=0 src=\"/_layouts/images/RenleDor.SPRating/viewcomment.gif\"/></a></td>";

        }
        /// <summary>
        /// Fills template slot 7 with a collapsible section listing the page's comments; returns
        /// null, which formats as nothing, unless ViewCommentsInPage is true.
        /// </summary>
        private string GetComments()
        {
            if (!ViewCommentsInPage) return null;
            StringBuilder CommentTable = new StringBuilder();
            // Relies on RatingSrv having been created in Render; called any earlier it would throw
            // a NullReferenceException.
            List<string> Comments = RatingSrv.GetComments("Lists/PageRating/AllItems.aspx", PageRatingHelper.GetPageUrl(UrlBehavior, Page,false), DeletePictureUrl);
            // The Columns div starts hidden and the header image toggles it with jQuery fades,
            // swapping between the dlmax and dlmin icons to show its state.
            CommentTable.Append("<tr><td class='prcomment-header'>"+RatingMessages.GetTranslatedMessage("ViewComments",SPContext.Current.Web.Language)+" <img id='ViewCommentCollapseExpand' src='/_layouts/images/RenleDor.SPRating/dlmax.gif' onclick=\"if(this.src.indexOf('dlmin')!=-1){this.src='/_layouts/images/RenleDor.SPRating/dlmax.gif';$('#Columns').fadeOut('slow');}else{this.src='/_layouts/images/RenleDor.SPRating/dlmin.gif';$('#Columns').fadeIn('slow');}\"/>" +
                "<div id='Columns' style='display:none'><table id='CommentInPage'>");
            if (Comments.Count > 0)
            {
                // Each entry is inserted as raw HTML into its own row with a top border, so any
                // markup it holds renders as markup.
                foreach (string Comment in Comments)
                {
                    CommentTable.AppendFormat("<tr><td style='border-top:solid 1px'>{0}</td></tr>", Comment);
                }
            }
            else
            {
                // An empty list shows the translated NoPageComment text instead, so the section
                // never appears empty.
                CommentTable.AppendFormat("<tr><td class='ms-vb'>{0}</td></tr>", RatingMessages.GetTranslatedMessage("NoPageComment",SPContext.Current.Web.Language));
            }
            // Closes the table, div, cell and row opened above; the template around slot 7 expects
            // a complete table row.
            CommentTable.Append("</table></div></td></tr>");
            return CommentTable.ToString();
                
        }

        #region Enums
        /// <summary>
        /// Comment box background colors
        /// </summary>
        public enum CommentBackGroundColors
        {
            /// <summary>
            /// Has no case in Render's colour switch, so the comment box gets no inline background.
            /// </summary>
            None,
            Red,
            Blue,
            Green,
            Turquoise,
            LightBlue,
            LightPurple,
            DarkPurple,
            Yellow,
            PastelGreen,
            Pink,
            Brown,
            Orange,
            LighGrey,
            DarkGrey
        }
        /// <summary>
        /// Stars size definition
        /// </summary>
        public enum StarsSize
        {
            /// <summary>
            /// Big maps to RatingConstants.NormalStarSize and star_rating.css; Medium and Small map
            /// to their own size constants and stylesheets.
            /// </summary>
            Big,
            Medium,
            Small,
        }
        #endregion
    }
}
