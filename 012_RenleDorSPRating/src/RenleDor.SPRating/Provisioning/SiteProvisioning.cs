using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using RenleDor.Helpers;
using RenleDor.WebParts;
using System.Web.UI.WebControls.WebParts;

namespace RenleDor.Provisioning
{
    /// <summary>
    /// This is the root page and list provisioning provider that gets called when PowerShell and other tools call a siteCollection create/update
    /// </summary>
    internal class SiteProvisioning : SPWebProvisioningProvider
    {
        // declare the internal SPWeb class variable that holds the WebPropertie passed to the Provision method
        private SPWeb Web = null;

        public override void Provision(SPWebProvisioningProperties props)
        {
            //This can be used creating custom content during site and site collection Provisioning
            SPList discussionBoard = null;
            SPWeb rootWeb = null;
            
            // setting the local SPWeb instance
            Web = props.Web; 
            
            //applying the STS ( team site ) site definition
            Web.ApplyWebTemplate("STS#0");
            // Site collection features are activated only from the root web. Content types are
            // always read from the root web.
            if (Web.IsRootWeb)
            {
                rootWeb = Web;
                //Activating our Site Collection Features
                Web.Site.Features.Add(new Guid("593ee132-558f-4bf9-82b9-f862fbd28e79"));
            }
            else
            {
                rootWeb = Web.Site.RootWeb;
            }
            //Activating our Site Features
            Web.Features.Add(new Guid("8c0cd022-afa0-4f1b-9bbe-4f128c0cf4b3"));
            

            //Finding and assigning our custom content types to the libraries in the default STS site definition
            string pageName = RatingMessages.GetTranslatedMessage("WelcomePage", Web.Language);
            SPContentType documentCT = rootWeb.ContentTypes[new SPContentTypeId("0x0101001B940DAB6AD6487085FD25BA3A462A9F")];//"RatedDocument"
            SPContentType pictureCT = rootWeb.ContentTypes[new SPContentTypeId("0x010500C75398956C1B43528B50870D70C4503A")];//"RatedPicture"
            SPContentType pageCT = rootWeb.ContentTypes[new SPContentTypeId("0x01020089E0229BB78144bbAD0B3CECE9B17216")];//"RatedPage"
            SPContentType ctToAssign = null;
            
            SPListCollection listCol = Web.Lists;
            for (int i = 0; i < listCol.Count; i++)
            {
                SPList doclib = listCol[i];
                // Only visible lists with no items are changed, so lists that already hold content
                // keep their content types.
                if ((!doclib.Hidden) && (doclib.ItemCount == 0))
                {
                    switch (doclib.BaseTemplate)
                    {
                        //Assinging the content types depending on the list type
                        case SPListTemplateType.DocumentLibrary:
                            ctToAssign = documentCT;
                            break;
                        case SPListTemplateType.Events:
                            ctToAssign = pageCT;
                            break;
                        case SPListTemplateType.Links:
                            ctToAssign = pictureCT;
                            break;
                        //Catching the sitePages for modification
                        case SPListTemplateType.DiscussionBoard:
                            discussionBoard = doclib;
                            break;
                        //Dont do anything about these lists
                        case SPListTemplateType.Survey:
                            break;
                        case SPListTemplateType.Tasks:
                            break;
                    }

                    if (ctToAssign != null)
                    {
                        // The rated type must derive from the parent of the list's current default
                        // type, so it can stand in for that type in this list.
                        if (ctToAssign.Id.IsChildOf(doclib.ContentTypes[0].Parent.Id))
                        {
                            doclib.ContentTypesEnabled = true;
                            doclib.ContentTypes.Add(ctToAssign);
                            // Index 0 is read after Add and still holds the original default type,
                            // so deleting it leaves the added type as the list default.
                            SPContentTypeId defaultDocCTID = doclib.ContentTypes[0].Id; // getting the default Document CT as a reference
                            doclib.ContentTypes.Delete(defaultDocCTID);   // Delete default Document CT
                            doclib.Update();
                            // The view is changed after Update, once the list holds the new
                            // content type.
                            UpdateDefaultView(doclib);
                            // Cleared so the next list starts without a content type.
                            ctToAssign = null;
                        }
                    }
                }
            }

            // now switch the team site LandingPage with a modified page including our ControlPanel
            //Saving current site pages list information
            string listUrl = discussionBoard.RootFolder.Url;
            string listTitle = discussionBoard.Title;
            string listDescription = discussionBoard.Description;
            //Deleting Site Pages list
            discussionBoard.Delete();
            //Create new SitePages library with our definition
            Guid newListID = Web.Lists.Add(listTitle, listDescription, listUrl, "593ee132-558f-4bf9-82b9-f862fbd28e79", (int)SPListTemplateType.DiscussionBoard, "");
            //Show it on the Quick launch
            SPList newList = Web.Lists[newListID];
            newList.OnQuickLaunch = true;
            newList.Update();

            //Add a new item - welcome page
            const string AllPagesPath = "SitePages/Forms/AllPages.aspx";
            SPList sitePagesList = Web.GetListFromUrl(AllPagesPath);
            // Item 1 is taken to be the welcome page. Its bytes become a new page named by the
            // translated WelcomePage message.
            SPListItem welcomeItem = sitePagesList.GetItemById(1); // Item number one should be the welcome Page.
            byte[] itemContent = welcomeItem.File.OpenBinary();

            SPFile newWelcomePage = sitePagesList.RootFolder.Files.Add(pageName, itemContent);
            PageRatingWebPart voteWebPart = null;
            ShowRatingsWebPart showWebPart = null;
            // Adding the webpart to the page
            try
            {
                voteWebPart = new PageRatingWebPart();
                voteWebPart.Title = RatingMessages.GetTranslatedMessage("RateThisPage", Web.Language);
                voteWebPart.Stars = PageRatingWebPart.StarsSize.Medium;
                voteWebPart.CommentBackGroundColor = PageRatingWebPart.CommentBackGroundColors.LighGrey;
                voteWebPart.ViewCommentsInPage = true;
                // The ID is read before the inserts, and the item is fetched again after each
                // insert so the WikiField read includes the change.
                int welcomePageItemId = newWelcomePage.Item.ID;
                WikiEditPage.InsertWebPartIntoWikiPage(newWelcomePage, voteWebPart, 0);
                voteWebPart.AllowComments = true;

                showWebPart = new ShowRatingsWebPart();
                showWebPart.Title = RatingMessages.GetTranslatedMessage("ShowRatingsWebPartWpTitle", Web.Language);
                showWebPart.ShowHeader = true;
                showWebPart.ShowSite = false;
                showWebPart.QueryScope = ShowRatingsWebPart.QueryScopeEnum.Site;

                SPListItem pageItem = sitePagesList.GetItemById(welcomePageItemId);
                // After the first insert, the WikiField length marks its end, so the second web
                // part goes after everything already there. For example, with 500 characters it is
                // inserted at offset 500.
                int cutLenght = pageItem["WikiField"].ToString().Length;
                WikiEditPage.InsertWebPartIntoWikiPage(newWelcomePage, showWebPart, cutLenght);

                // now adding a pretty layout with columns for the message and the webparts
                SPListItem pageItem2 = sitePagesList.GetItemById(welcomePageItemId);
                string pageContent = pageItem2["WikiField"].ToString();
                // The page is split at cutLenght with a line break between the two parts:
                // characters 0 to 499, a break, then the rest when cutLenght is 500.
                pageItem2["WikiField"] = "<table><tr style='vertical-align:top;'><td width='60%'><h1 class=\"ms-rteElement-H1B\" style=\"margin-bottom:0px\"><span><span>" + RatingMessages.GetTranslatedMessage("WelcomeMessage", Web.Language) + "</span></span></h1></td><td>" + pageContent.Substring(0, cutLenght) + "<br/>" + pageContent.Substring(cutLenght) + "</td></tr></table>";
                
                pageItem2.Update();
                SPFolder root = Web.RootFolder;
                //Define the new page as the new welcome page
                root.WelcomePage = newWelcomePage.Url;
                root.Update();
            }
            catch (Exception ex)
            {
                // Failures are rethrown as ApplicationException with only the message.
                throw new ApplicationException(ex.Message);
            }
            finally 
            {
                // The web parts are disposed whether or not the page update succeeded. The null
                // checks cover a failure before they were created.
                if (voteWebPart != null)
                    voteWebPart.Dispose();
                if (showWebPart != null)
                    showWebPart.Dispose();
            }
        }

        //Adding our fields to the default view of a given list
        private void UpdateDefaultView(SPList List)
        {
            SPView myView = List.DefaultView;
            myView.ViewFields.Add("RateValue");
            myView.ViewFields.Add("RateComments");
            myView.Update();
        }


    }
}
