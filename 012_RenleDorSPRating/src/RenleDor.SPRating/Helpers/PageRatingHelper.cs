/*
 * Supplies static helpers shared by the rating controls: page URL builders, lookup and creation of
 * the hidden PageRating list under elevated privileges, a server URL builder, and ClientCode,
 * which produces the script block the controls put into the page. The URL helpers feed ClientCode,
 * which embeds the page path into service URLs that follow the setvote, setvoteanon and
 * deletecomment routes of the WCF rating service. ClientCode also reads the moderation settings of
 * the current web and the two static fields jQueryCommentEffect and MaxCommentLength. These fields
 * are shared by every request in the app domain and must be set before ClientCode runs.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace RenleDor.Helpers
{
    /// <summary>
    /// This class provides a few static methods used to carry out operations for the Page Rating solution.
    /// </summary>
    public class PageRatingHelper
    {
      /// <summary>
      /// Effect script run on document ready by the client code, "none" or empty disables it
      /// </summary>
      public static string jQueryCommentEffect = null;

      /// <summary>
      /// Maximum comment length used by the client code, 0 disables the length check
      /// </summary>
      public static int MaxCommentLength = 0;

      /// <summary>
      /// Url.AbsolutePath drops the scheme, host and query string. A request for
      /// /sites/a/Pages/x.aspx?ID=3 therefore gives /sites/a/Pages/x.aspx.
      /// </summary>
      public static string GetPageUrl(System.Web.UI.Page Page)
      {
        /* 
         * Returns the unescaped path, the overload GetPageUrl(bool, Page) returns the path escaped with WCFRestStrings.EscapeWCFInputParam.
         * */
        return Page.Request.Url.AbsolutePath;
      }

      /// <summary>
      /// Checks the existence of the PageRating Hidden Info list in the current web
      /// </summary>
      /// <returns>Returns true if the list exists and inits the ResultList ref param. Returns false if the list does not exist</returns>
      /// 
      public static bool PageRatingListExists(ref SPList ResultList, SPWeb CurrentWeb)
      {
          // The delegate assigns this captured local, so the list found inside the elevated block
          // is still reachable after RunWithElevatedPrivileges returns.
          SPList TargetList = null;
          SPSecurity.CodeToRunElevated GetTargetList = delegate()
          {
              //The web is opened again under elevated privileges
              using (SPSite Site = new SPSite(CurrentWeb.Url))
              {
                  using (SPWeb Web = Site.OpenWeb())
                  {
                      // SPWeb.GetListFromUrl throws when nothing exists at that path. The method
                      // relies on that exception rather than on a null check to detect that the
                      // list is missing.
                      TargetList = Web.GetListFromUrl(RatingConstants.ResultListUrl);
                  }
              }
          };

          try
          {
              // Any exception, whether from opening the site, opening the web or the list lookup,
              // lands in the catch and returns false. In that case ResultList is left as the
              // caller passed it.
              SPSecurity.RunWithElevatedPrivileges(GetTargetList);
              ResultList = TargetList;
              return true;
          }
          catch
          {
              return false;           
          }
      }
       

        /// <summary>
        /// This method creates the PageRating Hidden Info list to start collecting ratings
        /// </summary>
        /// <returns>Returns true if the list has been created, false if there is a problem</returns>
        /// 
        public static bool CreateList(SPWeb CurrentWeb, SPList ResultList)
        {
            // Starts as true and is set to false only by the catch inside the elevated delegate,
            // which runs synchronously before the return.
            bool Success = true;
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                SPWeb LocalWeb = null;
                //The web is opened again under elevated privileges
                using (SPSite Site = new SPSite(CurrentWeb.Url))
                {
                    using (SPWeb Web = Site.OpenWeb())
                    {
                        // The original AllowUnsafeUpdates value is saved so the finally block can
                        // restore it whether the list creation succeeds or throws.
                        bool AllowUnSafeUpdates = Web.AllowUnsafeUpdates;
                        try
                        {
                            // The site columns are looked up on the root web, because the two
                            // GUIDs used below name fields in the site collection's root field
                            // collection.
                            LocalWeb = Site.RootWeb;
                            Web.AllowUnsafeUpdates = true;                  
                            //The code to create the hidden list
                            Guid ResultListGuid = Web.Lists.Add(RatingConstants.PageRatingListName, "", SPListTemplateType.GenericList);
                            ResultList = Web.Lists[ResultListGuid];
                            // A hidden list stays out of the usual list navigation and site
                            // contents, while code can still open it by URL or GUID.
                            ResultList.Hidden = true;
                            // The SPFieldCollection indexer throws when no field has that GUID,
                            // and the method then returns false. Lists.Add has already run at that
                            // point, so the new list stays in place. Lists.Add also throws when a
                            // list titled PageRating already exists.
                            SPField RateValueField = LocalWeb.Fields[new Guid("3432A932-642A-4ba1-B6F2-884316712535")];
                            SPField RateStorageField = LocalWeb.Fields[new Guid("B09C56CD-E2A8-4cc9-940C-2B5DE0CFE3CB")];
                            ResultList.Fields.Add(RateValueField);
                            ResultList.Fields.Add(RateStorageField);
                            // Update saves the Hidden flag. The two ResultList.Fields.Add calls
                            // above each add their column to the list when called.
                            ResultList.Update();               
                        }
                        catch
                        {
                            Success = false;
                        }
                        finally
                        {
                            Web.AllowUnsafeUpdates = AllowUnSafeUpdates;
                            if (LocalWeb != null) LocalWeb.Dispose();
                        }
                    }
                }                    
            });
            return Success;
        }

       
        // Reconstructs the server url (protocol, host name and a non default port) from the current site,
        // for the cases where it is needed server side
        public static string GetServerUrl()
        {
            string Port = "";
            if (SPContext.Current.Site.Port != 80 && SPContext.Current.Site.Port != 443)
                Port = ":" + SPContext.Current.Site.Port.ToString();

            return String.Format("{0}//{1}{2}", SPContext.Current.Site.Protocol, SPContext.Current.Site.HostName, Port);
        }


        /// <summary>
        /// Provides one single way to get the current url for pages and blog posts, escaped for WCF access
        /// </summary>  
        /// 
        /// <remarks>
        /// Blog posts share the same page Url, so their ID from the query string is appended
        /// </remarks>        
        public static string GetPageUrl(bool blog, System.Web.UI.Page Page)
        {
            // Blog posts share one page path and are told apart by the ID in the query string, so
            // only blog URLs get "?ID=" appended. For /Lists/Posts/Post.aspx?ID=7 the result is
            // the escaped path followed by "?ID=7". The ID itself is not escaped, and a missing ID
            // yields a trailing "?ID=".
            if (blog)
                return String.Format("{0}?ID={1}", WCFRestStrings.EscapeWCFInputParam(Page.Request.Url.AbsolutePath),
                    Page.Request.QueryString["ID"]);
            else
                return WCFRestStrings.EscapeWCFInputParam(Page.Request.Url.AbsolutePath);
        }

        /// <summary>
        /// Builds the same URL as the overload above without passing the path through
        /// WCFRestStrings.EscapeWCFInputParam.
        /// </summary>
        public static string GetPageUrl(bool blog, System.Web.UI.Page Page, bool Escape)
        {
            if (blog)
                return String.Format("{0}?ID={1}", Page.Request.Url.AbsolutePath,
                    Page.Request.QueryString["ID"]);
            else
                return Page.Request.Url.AbsolutePath;            
        }


        /// <summary>
        /// This method returns the client script block (script includes, SetVote, DeleteComment, AdjustDom and the comment length checks)
        /// used by the rating controls
        /// </summary>  
        /// 
        /// <remarks>
        /// jQueryCommentEffect and MaxCommentLength need to be set prior to calling
        /// </remarks>        
        public static string ClientCode(Page Page, Int16 StarSizeValue, bool AllowComments, 
        bool UrlBehavior, string DeleteCommentImageUrl)
        {
            string PageUrl = GetPageUrl(UrlBehavior, Page);
            
            // "prcomment" is the normal comment style. It is replaced by "CommentNotApproved" when
            // the comment still needs approval and the user is not a moderator, and the result is
            // used only for the comment that AdjustDom inserts on the page.
            string CommentClass = "prcomment";
            ModeratorHelper Moderator = new ModeratorHelper(SPContext.Current.Web);
            bool UserIsModerator = Moderator.UserIsModerator();
            bool ValidationRequired = false;

            //validation required on pages, or validation required for anonymous users and the user is anonymous
            if (Moderator.IsValidationRequiredOnPages() || Moderator.IsValidationRequiredForAnonymous() && SPContext.Current.Web.CurrentUser == null)
            {
                ValidationRequired = true;
            }

            if (ValidationRequired && !UserIsModerator)
            {
                CommentClass = "CommentNotApproved";
            }
            
            StringBuilder ClientCheck = new StringBuilder();
            ClientCheck.Append("<script language=\"javascript\" src=\"/_layouts/RenleDor.SPRating/js/jquery.min.js\"></script>");
            ClientCheck.Append("<script language=\"javascript\" src=\"/_layouts/RenleDor.SPRating/js/jquery.corner.js\"></script>");
            ClientCheck.Append("<script language=\"javascript\" src=\"/_layouts/RenleDor.SPRating/js/documentrating.js\"></script>");
            ClientCheck.Append("<script language=\"javascript\" src=\"/_layouts/RenleDor.SPRating/js/anonymousrating.js\"></script>");
            ClientCheck.Append("<script language=\"javascript\">");

            // The effect script is spliced into a document-ready handler as raw JavaScript. Both
            // null or empty and the literal "none" skip it.
            if (!String.IsNullOrEmpty(jQueryCommentEffect) && jQueryCommentEffect != "none")
            {
                ClientCheck.Append("$(document).ready(function() {");
                ClientCheck.AppendFormat(" {0} ", jQueryCommentEffect);
                ClientCheck.Append("});");
            }

            // SetVote stores ListUrl in the global ListUrlAnswer. AdjustDom reads it later to
            // build the delete link for the comment it inserts.
            ClientCheck.Append("function SetVote(UserName,ListUrl,Vote){\r\n");
            ClientCheck.Append("       ListUrlAnswer=ListUrl;");

            if (AllowComments)
            {
                // The typed comment is escaped with the client-side EscapeWCFInputParam so it can
                // travel as one URL path segment in the service call.
                ClientCheck.AppendFormat("\tvar Comment=EscapeWCFInputParam(document.getElementById('RatingCommentBoxTxtArea').value);");
            }
            else
            {
                ClientCheck.AppendFormat("\tvar Comment='';");
            }

            //if there's no comment, we set a placeholder for the string
            ClientCheck.Append("if(Comment == '') Comment='[-3]';");

            // A non-empty UserName selects the setvoteanon route, which adds the user name as an
            // extra path segment. Otherwise the setvote route is used. The segment order matches
            // the UriTemplates of PageRatingInterface: list URL, vote, page URL, comment. The page
            // URL is built server-side and encoded as a JavaScript string literal before it is
            // embedded.
            ClientCheck.AppendFormat("if(UserName != '')\tvar ServiceUrl = '{0}/_vti_bin/RenleDor.SPRating/HighLightPageRating.svc/setvoteanon/'+EscapeWCFInputParam(UserName) +'/'+EscapeWCFInputParam(ListUrl)+'/'+Vote+'/{1}'+'/' + Comment ; else var ServiceUrl = '{0}/_vti_bin/RenleDor.SPRating/HighLightPageRating.svc/setvote/'+EscapeWCFInputParam(ListUrl)+'/'+Vote+'/{1}'+'/' + Comment ;", 
                SPContext.Current.Web.Url, 
                SPHttpUtility.EcmaScriptStringLiteralEncode(GetPageUrl(UrlBehavior, Page)));  
            
            
            //jQueried
            ClientCheck.Append("   $.ajax({");
            ClientCheck.Append("       url: ServiceUrl,");
            ClientCheck.Append("       dataType: 'json',");
            ClientCheck.Append("       success: function (data) {");                
            ClientCheck.Append("           if (data) {");
            ClientCheck.Append("               AdjustDom(data.RatingAverage,data.RatingCount);");
            ClientCheck.Append("           }");
            ClientCheck.Append("       },");

            //a 200 status reported as error is still treated as success
            ClientCheck.Append("       error: function (XMLHttpRequest, textStatus) {");
            ClientCheck.Append("           if (XMLHttpRequest.status == '200')");
            ClientCheck.Append("               AdjustDom();");
            ClientCheck.Append("           else");
            ClientCheck.Append("               alert(XMLHttpRequest.status);");
            ClientCheck.Append("       }");
            ClientCheck.Append("   });");

            ClientCheck.Append("}");

            //Delete comment
            ClientCheck.Append("    function DeleteComment(ListUrl,LoginName,TgtCommentId)");
            ClientCheck.Append("    { TargetCommentId=TgtCommentId;");
            ClientCheck.AppendFormat("\tvar ServiceUrl = '{0}/_vti_bin/RenleDor.SPRating/HighLightPageRating.svc/deletecomment/'+EscapeWCFInputParam(ListUrl)+'/'+LoginName+'/{1}' ;", SPContext.Current.Web.Url, SPHttpUtility.EcmaScriptStringLiteralEncode(GetPageUrl(UrlBehavior, Page)));

            ClientCheck.Append("   $.ajax({");
            ClientCheck.Append("       url: ServiceUrl,");
            ClientCheck.Append("       dataType: 'json',");
            ClientCheck.Append("       success: function (data) {");                
            ClientCheck.Append("           if (data) {");
            ClientCheck.Append("               document.getElementById(TargetCommentId).style.display='none';");
            ClientCheck.Append("           }");
            ClientCheck.Append("       },");
            ClientCheck.Append("       error: function (XMLHttpRequest, textStatus) {");
            ClientCheck.Append("           if (XMLHttpRequest.status == '200')");
            ClientCheck.Append("               document.getElementById(TargetCommentId).style.display='none';");
            ClientCheck.Append("           else");
            ClientCheck.Append("               alert(XMLHttpRequest.status);");
            ClientCheck.Append("       }");
            ClientCheck.Append("   });");

            ClientCheck.Append("}");


            //AdjustDom
            ClientCheck.Append("function AdjustDom(average,numberofvotes)");
            ClientCheck.Append("{ ");
            // The confirmation text is chosen on the server. Users whose comment still needs
            // approval get the RatingAppliedRequireApproval message instead of RatingApplied.
            if (!ValidationRequired || UserIsModerator)
            {
                ClientCheck.Append("           $('#UserParticipation').text('" 
                    + RatingMessages.GetTranslatedMessage("RatingApplied", SPContext.Current.Web.Language) 
                    + "');$('#UserParticipation').fadeIn('slow');");
            }
            else
            {
                ClientCheck.Append("           $('#UserParticipation').text('" 
                    + RatingMessages.GetTranslatedMessage("RatingAppliedRequireApproval", SPContext.Current.Web.Language) 
                    + "');$('#UserParticipation').fadeIn('slow');");
            }
            
            // Together with the fadeIn above, this runs in, out, in, out, so the message flashes
            // twice and ends up hidden.
            ClientCheck.Append("           $('#UserParticipation').fadeOut('slow');");
            ClientCheck.Append("           $('#UserParticipation').fadeIn('slow');");
            ClientCheck.Append("           $('#UserParticipation').fadeOut('slow');");
            ClientCheck.Append("           var ViewCommColExp=document.getElementById('ViewCommentCollapseExpand');");
            ClientCheck.Append("           if(ViewCommColExp) ViewCommColExp.src='/_layouts/images/RenleDor.SPRating/dlmin.gif';");
           ClientCheck.Append("           var StarRatingTgt=document.getElementById('HighLight_CurrentRatingPage');");
           ClientCheck.Append("           if(StarRatingTgt) ");                
           // The bar width is the average times the star size. An average of 4.2 with 30 px stars
           // gives 126 px.
           ClientCheck.AppendFormat("               StarRatingTgt.style.width=(average*{0})+'px';",StarSizeValue);
           ClientCheck.Append("               var StarRatingNumVotesTgt=document.getElementById('HighLightNumVotes');");
           ClientCheck.Append("               if(StarRatingNumVotesTgt) ");
           // The vote count is shown only as a tooltip, for example "12 Vote" with the translated
           // word.
           ClientCheck.AppendFormat("                StarRatingNumVotesTgt.title=numberofvotes+\" {0}\";", 
               RatingMessages.GetTranslatedMessage("Vote", SPContext.Current.Web.Language));
            if (AllowComments)
            {
                // Backslashes and single quotes in the display name are escaped because the name
                // is placed inside single-quoted JavaScript strings below. Anonymous users appear
                // as "You".
                string CurrentUserFullName = SPContext.Current.Web.CurrentUser != null
               ? SPContext.Current.Web.CurrentUser.Name.Replace("\\", "\\\\").Replace("'", "\\'")
               : "You";
                
                string CurrentUserLoginName = SPContext.Current.Web.CurrentUser != null
                    ? SPContext.Current.Web.CurrentUser.LoginName
                    : string.Empty;

                ClientCheck.Append("           if(document.getElementById('Columns'))");
                ClientCheck.Append("               { ");
                //the comments section is displayed before the new comment is added

                ClientCheck.Append("                   document.getElementById('Columns').style.display='block';");
                ClientCheck.Append("                   var TgtContainer=document.getElementById('CommentInPage');");
                // Rows are rewritten only when the text area holds text, so a vote without a
                // comment leaves the existing comments untouched.
                ClientCheck.Append("                   if(TgtContainer && document.getElementById('RatingCommentBoxTxtArea').value!='')");
                ClientCheck.Append("                   {");
                // Removes the user's earlier comment row, found by the "name</i>|" signature that
                // these rows end with. Both <I> and <i> are checked because innerHTML can report
                // the tag in either case.
                ClientCheck.Append("                       for(var i=0;i<TgtContainer.rows.length;i++)");
                ClientCheck.Append("                       {");
                ClientCheck.Append("                           if(TgtContainer.rows[i].cells[0].innerHTML.indexOf('" + CurrentUserFullName +
                    "</I>|')!=-1 || TgtContainer.rows[i].cells[0].innerHTML.indexOf('" + CurrentUserFullName + "</i>|')!=-1)");
                ClientCheck.Append("                           {");
                ClientCheck.Append("                               TgtContainer.tBodies[0].removeChild(TgtContainer.rows[i]);");
                ClientCheck.Append("                               break;");
                ClientCheck.Append("                           }");
                ClientCheck.Append("                       }");
                // Removes the placeholder row that says there are no comments yet, found by its
                // translated NoPageComment text.
                ClientCheck.Append("                       for(var i=0;i<TgtContainer.rows.length;i++)");
                ClientCheck.Append("                       {");
                ClientCheck.Append("                           if(TgtContainer.rows[i].cells[0].innerHTML.indexOf('" + 
                    RatingMessages.GetTranslatedMessage(RatingConstants.NoPageComment, SPContext.Current.Web.Language) 
                    + "')!=-1)");
                ClientCheck.Append("                           {");
                ClientCheck.Append("                               TgtContainer.tBodies[0].removeChild(TgtContainer.rows[i]);");
                ClientCheck.Append("                               break;");
                ClientCheck.Append("                           }");
                ClientCheck.Append("                       }");
                ClientCheck.Append("                       if(document.getElementById('RatingCommentBoxTxtArea').value!='')");
                ClientCheck.Append("                       {");

                // The login name is escaped on the server so it fits as a path segment when
                // DeleteComment sends it to the deletecomment route.
                ClientCheck.Append("                           var UserLoginName=\"" + WCFRestStrings.EscapeWCFInputParam(CurrentUserLoginName) 
                    + "\";");
                // The delete handler built for the new comment refers to the fixed id
                // CurrentUserComment, which is the id of the div created on the next line.
                ClientCheck.Append("                           var OnClick=\"DeleteComment('\"+ListUrlAnswer+\"','\"+UserLoginName+\"','CurrentUserComment')\";");
                ClientCheck.Append("                           var NewCell=document.createElement('TD');");
                ClientCheck.Append("                           NewCell.setAttribute('class','prcomment');");
                // The tooltip date is the server's short date at render time, not the moment of
                // the vote. In the comment text, "<" is turned into &lt; before it is inserted as
                // HTML.
                ClientCheck.Append("                           NewCell.innerHTML='<div id=\"CurrentUserComment\"><table width=\"100%\"><tr><td title=\"" +
                                        System.DateTime.Now.ToShortDateString() + "\" class=\"" + CommentClass +
                                        "\">« '+document.getElementById('RatingCommentBoxTxtArea').value.replace(/</g,'&lt;')+' » '+'<i>" 
                                        + RatingMessages.GetTranslatedMessage("By", SPContext.Current.Web.Language) 
                                        + " " + CurrentUserFullName + "'+'</i>|</td><td class=ms-vb><a title=\"" 
                                        + RatingMessages.GetTranslatedMessage("RatingCommentDeleteText", SPContext.Current.Web.Language) 
                                        + "\" onclick='+OnClick+' href=\"#\"><img border=\"0\" src=\"" + DeleteCommentImageUrl + "\"/></a></td></tr></table></div>';");
                ClientCheck.Append("                           var NewRow=document.createElement('TR');");
                ClientCheck.Append("                           NewRow.appendChild(NewCell);");
                ClientCheck.Append("                           TgtContainer.tBodies[0].appendChild(NewRow);");
                ClientCheck.Append("                       }");
                ClientCheck.Append("                   }");
                ClientCheck.Append("               }");
                //Empties and hides the comment box
                ClientCheck.Append("               document.getElementById('RatingCommentBoxTxtArea').value='';");
                ClientCheck.Append("               document.getElementById('RatingCommentBox').style.display='none';");
                ClientCheck.Append("               if(document.getElementById('RatingCommentPic')) ");
                ClientCheck.Append("                   document.getElementById('RatingCommentPic').src='/_layouts/images/RenleDor.SPRating/dlmax.gif';");
            }
            ClientCheck.Append("}");
            // The length-check functions are emitted only when MaxCommentLength is positive. Zero
            // or a negative value leaves comments unlimited on the client.
            if (MaxCommentLength > 0)
            {
                ClientCheck.Append("function CheckLength(TextAreaBox,ev)");
                ClientCheck.Append("{  ");
                // Returning false blocks the key once the text reaches the limit, except for
                // backspace (8), the arrow keys (37 to 40) and delete (46). With a limit of 200,
                // typing stops at 200 characters while editing and deleting still work.
                ClientCheck.AppendFormat("if((TextAreaBox.value.length) >= {0} && ev.keyCode != 8 && ev.keyCode != 37 && ev.keyCode != 38 && ev.keyCode != 39 && ev.keyCode != 40 && ev.keyCode != 46)", MaxCommentLength.ToString());
                ClientCheck.Append("      {");
                ClientCheck.Append("           return false;");
                ClientCheck.Append("      }");
                ClientCheck.Append("}");
                ClientCheck.Append("function SetCurrentLength(TgtElement,SourceObj)");
                ClientCheck.Append("{");
                // Shows the current length followed by the translated NumCharsAllowed text with
                // the limit filled in, for example "57 " plus that text carrying 200.
                ClientCheck.AppendFormat("   document.getElementById(TgtElement).innerHTML = document.getElementById(SourceObj).value.length + ' {0}';", 
                    string.Format(RatingMessages.GetTranslatedMessage(RatingConstants.NumCharsAllowed, SPContext.Current.Web.Language), 
                    MaxCommentLength.ToString()));
                ClientCheck.Append("}");
            }

            ClientCheck.Append("</script>");
            return ClientCheck.ToString();
        }
    }
}
