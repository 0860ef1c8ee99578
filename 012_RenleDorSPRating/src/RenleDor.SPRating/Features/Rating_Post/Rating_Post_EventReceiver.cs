using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.WebPartPages;
using System.Collections.Generic;
using RenleDor.Helpers;

namespace RenleDor.SPRating.Features.Blog_Rating
{
    /// <summary>
    /// Cette class gère la configuration du blog
    /// </summary>
    [Guid("2af1d90d-4575-4a59-bc77-02319540100a")]
    public class Blog_RatingEventReceiver : SPFeatureReceiver
    {
        
        #region Global variable
        private const int BlogWebTemplateId = 9;

        private SPWeb CurrentWeb = null;

        private SPList BlogList = null;

        #endregion
        
        #region Command area
        
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            CurrentWeb = properties.Feature.Parent as SPWeb;
            
            if(CurrentWeb.WebTemplateId != BlogWebTemplateId)
                throw new ApplicationException(RatingMessages.GetTranslatedMessage("WebIsNotABlog", CurrentWeb.Language));
            
            GetAndAdjustPostList(true);
            UpdateView("default.aspx", true);
            UpdateView("Lists/Posts/Post.aspx", true);
            UpdateView("Lists/Posts/Date.aspx", true);
            UpdateView("Lists/Categories/Category.aspx", true);
        }


         /// <summary>
        /// Cette fonction gére la suppressuon du module de notation.
        /// </summary>
        /// <param name="properties">Propriétés de la fonction.</param>
        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            CurrentWeb = properties.Feature.Parent as SPWeb;
            
            GetAndAdjustPostList();
            UpdateView("default.aspx");
            UpdateView("Lists/Posts/Post.aspx");
            UpdateView("Lists/Posts/Date.aspx");
            UpdateView("Lists/Categories/Category.aspx");
        }

         #region Synchronous area

        /// <summary>
        /// Cette fonction retire les champs de notation de la liste des publications d'un blog.
        /// </summary>
        private void GetAndAdjustPostList()
        {
            SPListCollection Lists = CurrentWeb.GetListsOfType(SPBaseType.GenericList);

            foreach (SPList List in Lists)
            {   
                if (List.BaseTemplate == SPListTemplateType.Posts)
                {
                    BlogList = List;

                    try
                    {
                        SPField CurrentField = BlogList.Fields[new Guid("B09C56CD-E2A8-4cc9-940C-2B5DE0CFE3CB")];
                        CurrentField.Hidden = false;
                        CurrentField.Update();
                        CurrentField.Delete();
                        BlogList.Fields.Delete(CurrentWeb.Site.RootWeb.Fields[new Guid("3432A932-642A-4ba1-B6F2-884316712535")].StaticName);
                        BlogList.Update();
                    }
                    catch (ArgumentException){}

                    break;

                }
            }
        }

        /// <summary>
        /// Cette fonction ajoute les champs de notation à la liste des publications d'un blog.
        /// </summary>
        /// <param name="AddRatingBlogFunctionaliy">Ajoute ou non la fonctionalité de notation à la liste.</param>
        private void GetAndAdjustPostList(bool AddRatingBlogFunctionaliy)
        {
            SPListCollection Lists = CurrentWeb.GetListsOfType(SPBaseType.GenericList);

            foreach (SPList List in Lists)
            {
                if (List.BaseTemplate == SPListTemplateType.Posts)
                {

                    BlogList = List;

                    BlogList.Fields.Add(CurrentWeb.Site.RootWeb.Fields[new Guid("B09C56CD-E2A8-4cc9-940C-2B5DE0CFE3CB")]);
                    BlogList.Fields.Add(CurrentWeb.Site.RootWeb.Fields[new Guid("3432A932-642A-4ba1-B6F2-884316712535")]);
                    BlogList.Update();
                    
                    break;

                }
            }
        }
        /// <summary>
        /// Cette fonction gére l'affichage de la notation pour une vue.
        /// </summary>
        /// <param name="PagePath">Page hébergeant la vue.</param>
        private void UpdateView(string PagePath)
        {
            using (SPLimitedWebPartManager Manager = CurrentWeb.GetFile(PagePath).GetLimitedWebPartManager(PersonalizationScope.Shared))
            {
                foreach (System.Web.UI.WebControls.WebParts.WebPart currentWebPart in Manager.WebParts)
                {
                    XsltListViewWebPart CurrentWebpart = currentWebPart as XsltListViewWebPart;
                    if (CurrentWebpart != null)
                    {
                        //Si la Webpart appartient à la liste.
                        if (CurrentWebpart.ListId == BlogList.ID)
                        {
                            SPView CurrentView = BlogList.Views[new Guid(CurrentWebpart.ViewGuid)];
                            
                            CurrentView.ViewFields.Delete("RateValue");
                            CurrentView.XslLink = "blog.xsl";
                            CurrentView.Update();
                           
                            break;
                        }
                    }
                }
                Manager.Web.Dispose();
            }
        }

        /// <summary>
        /// Cette fonction gére l'affichage de la notation pour une vue.
        /// </summary>
        /// <param name="PagePath">Page hébergeant la vue.</param>
        /// <param name="AddRatingBlogFunctionaliy">Ajoute ou non la fonctionalité de notation à la liste.</param>
        private void UpdateView(string PagePath, bool AddRatingBlogFunctionaliy)
        {
            using (SPLimitedWebPartManager Manager = CurrentWeb.GetFile(PagePath).GetLimitedWebPartManager(PersonalizationScope.Shared))
            {
                foreach (System.Web.UI.WebControls.WebParts.WebPart currentWebPart in Manager.WebParts)
                {
                    XsltListViewWebPart CurrentWebpart = currentWebPart as XsltListViewWebPart;
                    if (CurrentWebpart != null)
                    {
                        //Si la Webpart appartient à la liste.
                        if (CurrentWebpart.ListId == BlogList.ID)
                        {
                            SPView CurrentView = BlogList.Views[new Guid(CurrentWebpart.ViewGuid)];

                            //Si il faut activer la notation.
                            CurrentView.ViewFields.Add("RateValue");
                            CurrentView.XslLink = "RenleDor_RatingBlog.xsl";
                            CurrentView.Update();
                            
                            break;
                        }
                    }
                }
                Manager.Web.Dispose();
            }
        }
        #endregion

        #endregion
    }
}
