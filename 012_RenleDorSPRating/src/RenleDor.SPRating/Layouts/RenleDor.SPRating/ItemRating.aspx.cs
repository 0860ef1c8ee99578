/*
 * Code-behind of a rating page where a user, signed in or anonymous, votes with an optional
 * comment on one list item named by the List and id query parameters. Page_Load runs before the
 * button handler and decides whether the request is anonymous. Btn_Click reads that to demand the
 * arithmetic answer kept in view state and to use the typed email address as the voter's identity.
 * Btn_Click then writes the vote into the item's RateStorage and RateValue fields under elevated
 * privileges and records the average and label. RedirectUser uses those to resize the rating bars
 * on the parent page, then closes the dialog or redirects. The vote list itself is drawn by an
 * ItemLevelRatingReport added in CreateChildControls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;

using System.Xml.Schema;
using System.Xml.XPath;

using System.Security.Permissions;

using RenleDor.Helpers;
using RenleDor.WebControls;

namespace RenleDor.SPRating.Layouts.RenleDor.SPRating
{
    /// <summary>
    /// Derives from UnsecuredLayoutsPageBase so the page can be served without a signed-in user;
    /// whether anonymous requests get through is decided by the AllowAnonymousAccess override
    /// below.
    /// </summary>
    public class ItemRating : UnsecuredLayoutsPageBase
    {

        #region webcontrols
        protected EncodedLiteral EncodedLiteral2;


        //This user control is only added in order to get the styles of sharepoint 2010
        protected System.Web.UI.UserControl InputFormSection1;

        /// <summary>
        /// Offered only when the query string carries no Vote value; Btn_Click then reads its
        /// SelectedValue as the vote.
        /// </summary>
        protected RadioButtonList RatingChoice;
        /// <summary>
        /// Made visible by Page_Load only for anonymous users; it holds the name, email and
        /// arithmetic-question inputs.
        /// </summary>
        protected Panel AnonymousControls;
        protected Literal Anon1, Anon2;
        protected TextBox FullName;
        protected Literal Anon3;
        protected TextBox EmailAddress;
        protected Literal AnswerQuestion;
        /// <summary>
        /// Anonymous user's reply to the question; Btn_Click parses it with Convert.ToInt16, so
        /// non-numeric or out-of-range text ends in the same rejection message as a wrong number.
        /// </summary>
        protected TextBox Answer;
        protected Label Label1;
        protected Panel VoteData;


        //This user control is only added in order to get the styles of sharepoint 2010
        protected UserControl ButtonSection1;
        protected Button Btn;

        #endregion
        /// <summary>
        /// Shows exception messages passed through ShowError and the rejection text for a wrong
        /// anonymous answer.
        /// </summary>
        protected Label ErrorLabel;
        /// <summary>
        /// Optional comment; it is HTML-encoded before being stored with the vote.
        /// </summary>
        protected TextBox UserComment;
        /// <summary>
        /// Fallback for ValidAnswer while view state holds no value yet.
        /// </summary>
        private int _ValidAnswer = 0;
        protected EncodedLiteral RatingPrompt1, RatingPrompt2, RatingPrompt3;
        
        #region General declarations
        private string ListId = null;
        private string SiteUrl = null;
        /// <summary>
        /// Average rating set by Btn_Click; RedirectUser multiplies it by 15 to get the bar width
        /// in pixels.
        /// </summary>
        private uint RatingsAverage = 0;
        /// <summary>
        /// Set only after the elevated update block finishes; RedirectUser emits its parent-page
        /// script only when this is true.
        /// </summary>
        private bool RatingsProcessed = false;
        /// <summary>
        /// Label built by Btn_Click, such as "(4)- 3 " followed by the translated word for Vote; it
        /// is written to RateValue and reused as the title of the parent page's rating links.
        /// </summary>
        private string RatingTitleLbl = null;
        /// <summary>
        /// Item id from the query string, used in RedirectUser to find the parent page's
        /// HighLight_CurrentRatingPage_ element for that item.
        /// </summary>
        private string QueryStrId = null;
        /// <summary>
        /// Set by Page_Load when there is no current user; Btn_Click runs later in the page life
        /// cycle and relies on it.
        /// </summary>
        private bool RunningAnonymous = false;

        /// <summary>
        /// Expected answer to the anonymous arithmetic question, kept in view state so it survives
        /// the postback that carries the user's reply.
        /// </summary>
        public int ValidAnswer
        {
            get
            {
                if (ViewState["ValidAnswer"] != null)
                    return Convert.ToInt16(ViewState["ValidAnswer"]);
                else
                    return this._ValidAnswer;
            }
            set
            {
                // The first stored value wins: once view state holds an answer, later assignments
                // are ignored.
                if (ViewState["ValidAnswer"] != null)
                    return;

                this._ValidAnswer = value;
                ViewState["ValidAnswer"] = value;

            }
        }
        #endregion

        #region Create Child Controls
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void CreateChildControls()
        {

            base.CreateChildControls();
            
              
            // The report control fills the VoteData panel during its own OnLoad; an exception
            // thrown while creating or adding it is shown in ErrorLabel instead of failing the
            // page.
            try
            {
                //Draw current user votes
                ItemLevelRatingReport ItemRatingRpt = new ItemLevelRatingReport(this.VoteData);
                this.Controls.Add(ItemRatingRpt);
            }
            catch (Exception Ex)
            {
                ShowError(Ex.Message);
            }

        }
        #endregion

        #region Override Properties
        protected override bool AllowAnonymousAccess
        {
            get
            {
                // Anonymous access is allowed only when the web itself allows it and the feature
                // with this id is active on the web; both conditions must hold.
                if (Web.AllowAnonymousAccess && Web.Features[new Guid("97c2f588-eb2b-46da-9eed-b5c5cecc2f01")] != null)
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region Page Load
        protected void Page_Load(object sender, EventArgs e)
        {

           
            //This is an anonymous user
            if (Web.CurrentUser == null)
            {
                // No current user means the request is anonymous, so the identity and question
                // inputs are shown.
                AnonymousControls.Visible = true;
                RunningAnonymous = true;

                //The first time we have to set the math question for security purposes
                if (!this.Page.IsPostBack)
                {

                    // Example: a question "3*4" appends " (3*4=?)" to the prompt text, and
                    // ValidAnswer becomes 12.
                    string Question = GenerateRandomQuestionAndAnswer();
                    this.AnswerQuestion.Text = AnswerQuestion.Text + " (" + Question + "=?)";

                    //Add the handler, which checks the answer is a number: the answer itself stays on the server
                    Answer.Attributes.Add("OnKeyUp", "CheckValidAnswer(this);");

                    //Add the validator
                    Btn.OnClientClick = "return ValidateEmailAddressFromButton('" + EmailAddress.ClientID + "')";
                }

            }
            // Without a Vote value in the query string, the user must pick the rating from the
            // radio list.
            if (string.IsNullOrEmpty(Page.Request.QueryString["Vote"]))
            {
                RatingChoice.Visible = true;
            }

            ListId = this.Page.Request.QueryString["List"];
        }

        #endregion

        /// <summary>
        /// Builds a small arithmetic question for anonymous voters, stores its result in
        /// ValidAnswer and returns only the question text. Random.Next(1, 9) excludes its upper
        /// bound, so each operand is from 1 to 8.
        /// </summary>
        private string GenerateRandomQuestionAndAnswer()
        {
            Random rnd = new Random();

            int num1 = rnd.Next(1, 9);
            int num2 = rnd.Next(1, 9);
            int op = rnd.Next(0, 2);

            string Ret = null;

            switch (op)
            {
                case 0:
                    // Example: operands 5 and 7 give "5+7" and an expected answer of 12.
                    Ret = num1.ToString() + "+" + num2.ToString();
                    ValidAnswer = num1 + num2;
                    break;
                case 1:
                    Ret = num1.ToString() + "*" + num2.ToString();
                    ValidAnswer = num1 * num2;
                    break;
                case 2:
                    Ret = num1.ToString() + "-" + num2.ToString();
                    ValidAnswer = num1 - num2;
                    break;
            }

            return Ret;
        }

        /// <summary>
        /// Records one vote for the item named in the query string, then redirects. Nothing is
        /// written when neither a Vote query value nor a radio selection exists, but RedirectUser
        /// still runs.
        /// </summary>
        public void Btn_Click(object sender, EventArgs e)
        {

            bool CommentApproved = true;
            bool UserIsModerator = false;


            if (!string.IsNullOrEmpty(this.Page.Request.QueryString["Vote"])
                || !string.IsNullOrEmpty(RatingChoice.SelectedValue))
            {

                ModeratorHelper ModeratorHlp = new ModeratorHelper(SPContext.Current.Web);
                // Read outside the elevated block; the result decides below whether the comment
                // starts out approved.
                UserIsModerator = ModeratorHlp.UserIsModerator();

                // Anonymous votes count only with the correct answer. A mismatch, or text
                // Convert.ToInt16 cannot parse, returns before anything is written and before
                // RedirectUser, leaving the message in ErrorLabel.
                if (RunningAnonymous)
                {
                    try
                    {

                        if (ValidAnswer != Convert.ToInt16(Answer.Text))
                        {
                            ErrorLabel.Text = "Invalid answer, your vote was not taken into account";
                            return;
                        }

                    }
                    catch (Exception)
                    {
                        ErrorLabel.Text = "Invalid answer, your vote was not taken into account";
                        return;
                    }

                }
                //A site named in the query string takes the votes of the users who may read it
                if (!string.IsNullOrEmpty(this.Page.Request.QueryString["Site"]))
                {
                    // This check runs with the caller's own rights, before elevation. A user who
                    // cannot view list items on that site gets an UnauthorizedAccessException, and
                    // no vote is stored.
                    using (SPSite UserSite = new SPSite(this.Page.Request.QueryString["Site"]))
                    {
                        using (SPWeb UserWeb = UserSite.OpenWeb())
                        {
                            if (!UserWeb.DoesUserHavePermissions(SPBasePermissions.ViewListItems))
                                throw new UnauthorizedAccessException();
                        }
                    }
                }
                // Everything inside runs with elevated privileges, so the list is opened through
                // new SPSite and SPWeb objects created here rather than through the context web.
                SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    SiteUrl = null;
                    SPList TargetList = null;


                    if (string.IsNullOrEmpty(this.Page.Request.QueryString["Site"]))
                    {
                        SiteUrl = SPContext.Current.Web.Url;
                    }
                    else
                    {
                        SiteUrl = this.Page.Request.QueryString["Site"];
                    }



                    using (SPSite Site = new SPSite(SiteUrl))
                    {
                        using (SPWeb Web = Site.OpenWeb())
                        {
                            // Saved so the web's AllowUnsafeUpdates can be put back after the item
                            // update.
                            bool SaveUnsafeUpdateState = Web.AllowUnsafeUpdates;


                            Web.AllowUnsafeUpdates = true;

                            Guid ListGuid;
                            // The List parameter may be a list GUID or a list URL; if the GUID
                            // parse or lookup throws, the value is treated as a URL.
                            try
                            {

                                ListGuid = new Guid(this.Page.Request.QueryString["List"]);
                                TargetList = Web.Lists[ListGuid];
                            }
                            catch
                            {
                                // Without "Lists/" the value is taken as a document library, so
                                // "Shared Documents" becomes "Shared
                                // Documents/Forms/AllItems.aspx"; a value like "Lists/Tasks"
                                // becomes "Lists/Tasks/AllItems.aspx".
                                if (this.Page.Request.QueryString["List"].ToString().IndexOf("Lists/") == -1)
                                {
                                    TargetList = Web.GetListFromUrl(Page.Request.QueryString["List"] + "/Forms/AllItems.aspx");
                                }
                                else
                                {
                                    TargetList = Web.GetListFromUrl(Page.Request.QueryString["List"] + "/AllItems.aspx");
                                }

                            }

                            // Decides whether the new comment needs approval. Because && binds
                            // tighter than ||, each test reads as (validation required for this
                            // kind of list and user not a moderator) or (anonymous and anonymous
                            // validation required). Base types not listed keep the comment
                            // approved.
                            switch (TargetList.BaseType)
                            {
                                case SPBaseType.Survey:
                                case SPBaseType.DiscussionBoard:
                                case SPBaseType.GenericList:
                                case SPBaseType.Issue:
                                    if (ModeratorHlp.IsValidationRequiredOnLists() && !UserIsModerator || (RunningAnonymous && ModeratorHlp.IsValidationRequiredForAnonymous()))
                                    {
                                        CommentApproved = false;
                                    }
                                    break;
                                case SPBaseType.DocumentLibrary:
                                    if (ModeratorHlp.IsValidationRequiredOnDocumentLibraries() && !UserIsModerator || (RunningAnonymous && ModeratorHlp.IsValidationRequiredForAnonymous()))
                                    {
                                        CommentApproved = false;
                                    }
                                    break;
                            }


                            uint VoteValue = 0;
                            // A Vote query value takes precedence over the radio choice;
                            // Convert.ToUInt32 throws on text that is not a non-negative whole
                            // number.
                            if (!string.IsNullOrEmpty(Page.Request.QueryString["Vote"]))
                                VoteValue = Convert.ToUInt32(Page.Request.QueryString["Vote"]);
                            else
                                VoteValue = Convert.ToUInt32(RatingChoice.SelectedValue);

                            // Anonymous votes are keyed by the typed email address, signed-in
                            // votes by login name.
                            string User = (!RunningAnonymous) ? SPContext.Current.Web.CurrentUser.LoginName : EmailAddress.Text;
                            //An anonymous vote may not take the name of a user of the site
                            if (RunningAnonymous && ModeratorHelper.IsSiteUser(Web, User))
                                throw new UnauthorizedAccessException(global::RenleDor.Helpers.RatingMessages.GetTranslatedMessage("AuthRequired", Web.Language));
                            // The display name falls back to the email address when an anonymous
                            // voter leaves the name empty.
                            string FullName = (!RunningAnonymous) ? SPContext.Current.Web.CurrentUser.Name : (!string.IsNullOrEmpty(this.FullName.Text)) ? this.FullName.Text : this.EmailAddress.Text;

                            // Both fields must exist on the list under these internal names;
                            // GetFieldByInternalName throws otherwise.
                            Guid StorageFieldId = TargetList.Fields.GetFieldByInternalName("RateStorage").Id;
                            Guid RateValueFieldID = TargetList.Fields.GetFieldByInternalName("RateValue").Id;


                            string HtmlEncodedComment = null;

                            QueryStrId = Page.Request.QueryString["id"];
                            // The item is looked up by "id" here while "ID" is passed to the
                            // serializer below; the request's query string collection ignores key
                            // case, so both read the same value.
                            SPListItem DestItem = TargetList.GetItemById(Convert.ToInt32(QueryStrId));

                            if (!string.IsNullOrEmpty(this.UserComment.Text))
                            {
                                // The comment is HTML-encoded once before storage; the report
                                // control decodes it again for display.
                                HtmlEncodedComment = this.Page.Server.HtmlEncode(this.UserComment.Text);
                            }

                            // The item is written only when the list is a blog posts list or its
                            // content type passes ContentTypes.IsValidContentType. Otherwise the
                            // vote is dropped, but RatingsProcessed still becomes true.
                            if (TargetList.BaseTemplate == SPListTemplateType.Posts || ContentTypes.IsValidContentType(DestItem.ContentType, DestItem["ContentTypeId"].ToString()))
                            {
                                using (global::RenleDor.Helpers.UserVoteXmlHandler VoteHandler = new global::RenleDor.Helpers.UserVoteXmlHandler())
                                {
                                    // With stored votes, the deserialized list is passed to the
                                    // serializer together with the new vote's details. The average
                                    // and count in the label come from that same list object.
                                    if (DestItem[StorageFieldId] != null)
                                    {
                                        //Deserialize the Storage Field
                                        List<UserVote> CurrentVoteList = VoteHandler.UnserializeUserVotes(DestItem[StorageFieldId].ToString());

                                        DestItem[StorageFieldId] = VoteHandler.SerializeUserVote(Web.Url, Page.Request.QueryString["List"], Page.Request.QueryString["ID"],
                                                                                                    CurrentVoteList, User, FullName, VoteValue, HtmlEncodedComment, CommentApproved, Web);


                                        RatingsAverage = (uint)VoteHandler.GetVoteAverage(CurrentVoteList);
                                        RatingTitleLbl = string.Format("({0})- {1} {2}", RatingsAverage.ToString(), CurrentVoteList.Count.ToString(), global::RenleDor.Helpers.RatingMessages.GetTranslatedMessage("Vote", Web.Language));

                                        DestItem[RateValueFieldID] = RatingTitleLbl;
                                    }
                                    else
                                    {
                                        // First vote on the item: the average is just this vote,
                                        // so a vote of 5 gives "(5)- 1 " followed by the
                                        // translated word for Vote.
                                        RatingsAverage = VoteValue;
                                        DestItem[StorageFieldId] = VoteHandler.SerializeUserVote(Web.Url, Page.Request.QueryString["List"], Page.Request.QueryString["ID"], new UserVote(User, FullName, VoteValue, HtmlEncodedComment, CommentApproved), Web);
                                        RatingTitleLbl = string.Format("({0})- 1 {1}", VoteValue.ToString(), global::RenleDor.Helpers.RatingMessages.GetTranslatedMessage("Vote", Web.Language));

                                        DestItem[RateValueFieldID] = RatingTitleLbl;
                                    }

                                }




                                try
                                {
                                    // SystemUpdate(false) saves without creating a new item
                                    // version. An SPException is only shown in ErrorLabel, and the
                                    // redirect below still happens.
                                    DestItem.SystemUpdate(false);
                                }
                                catch (SPException Ex)
                                {
                                    this.ShowError(Ex.Message);
                                }
                            }


                            Web.AllowUnsafeUpdates = SaveUnsafeUpdateState;
                        }
                    }
                    // Reached whenever the elevated block completes without throwing, including
                    // when the content-type check skipped the write.
                    RatingsProcessed = true;
                });


            }

            // Also reached when no vote was chosen.
            RedirectUser();

        }

        public void BtnCancel_Click(object sender, EventArgs e)
        {
            RedirectUser();
        }

        /// <summary>
        /// When a vote from the query string was processed, writes script that resizes the item's
        /// rating bar to 15 pixels per point of average, so an average of 4 gives 60px. The script
        /// also sets the link titles to the new label, both in the parent document and in each
        /// parent frame showing DispForm.aspx for that item. It then either commits the dialog or
        /// redirects.
        /// </summary>
        private void RedirectUser()
        {


            if (RatingsProcessed && !string.IsNullOrEmpty(Request.QueryString["Vote"]))
            {
                string width = (RatingsAverage * 15).ToString();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // jQuery is loaded here because the written script uses $ to find the links beside
                // the bar.
                sb.Append("<script language='javascript' src='/_layouts/RenleDor.SPRating/js/jquery.min.js'></script>");
                sb.Append("<script language='javascript'>");
                sb.AppendFormat("var TgtRatingField=this.parent.document.getElementById('HighLight_CurrentRatingPage_{0}');", QueryStrId);
                sb.Append("if(TgtRatingField != undefined && TgtRatingField != null) {");
                sb.Append("    TgtRatingField.style.width='" + width + "px';$('#HighLight_CurrentRatingPage_" + QueryStrId + "',window.parent.document).parent().find('li').find('a').each(function(){$(this).attr('title','" + RatingTitleLbl + "');});}");
                sb.Append("for(var i=0;i<this.parent.window.length;i++){");
                sb.Append("if(this.parent.window[i].location.href.indexOf('DispForm.aspx?ID=" + QueryStrId + "')!=-1 && this.parent.window[i].document.getElementById('HighLight_CurrentRatingPage_" + QueryStrId + "') != undefined &&  this.parent.window[i].document.getElementById('HighLight_CurrentRatingPage_" + QueryStrId + "') != null) {this.parent.window[i].document.getElementById('HighLight_CurrentRatingPage_" + QueryStrId + "').style.width='" + width + "px';$('#HighLight_CurrentRatingPage_" + QueryStrId + "',this.parent.window[i].document).parent().find('li').find('a').each(function(){$(this).attr('title','" + RatingTitleLbl + "');});}");
                sb.Append("}</script>");

                this.Context.Response.Write(sb.ToString());
                this.Context.Response.Flush();
            }



            // In dialog mode the popup is committed on the client and the response ends, so
            // nothing after this renders.
            if (IsDialogMode)
            {
                this.Context.Response.Write("<script type='text/javascript'>window.frameElement.commitPopup();</script>");
                this.Context.Response.Flush();
                this.Context.Response.End();
            }
            else
            {
                if (!string.IsNullOrEmpty(Request.QueryString["Source"]))
                {
                    // Source is URL-decoded and passed with DoNotEncodeUrl, so it is used as
                    // given.
                    SPUtility.Redirect(Server.UrlDecode(Request.QueryString["Source"]),
                                                     SPRedirectFlags.DoNotEncodeUrl, Context);

                }
                else if (ViewState["UrlReferrer"] != null)
                {
                    SPUtility.Redirect(ViewState["UrlReferrer"].ToString(), SPRedirectFlags.Default, Context);
                }
            }
        }

        private void ShowError(string ErrorMessage)
        {
            ErrorLabel.Text = ErrorMessage;
        }


    }
}
