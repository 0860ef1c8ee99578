/*
 * Hides items of a list's actions menu, or the whole ribbon, according to settings stored on the
 * current list's root folder. On load it builds a ManageRibbonHelper for the list in SPContext and
 * reads the semicolon-separated hidden ids. It then either hides the page ribbon or passes its
 * parent's menu items to MenuHelper.HideRibbonItems. It also refuses a grid-view request when the
 * grid button is hidden.
 */
namespace RenleDor.RibbonItems.CustomActions
{
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.WebControls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Microsoft.SharePoint.Utilities;
    using RenleDor.ManageRibbonItems.Helpers;

    public class ActionsMenu : WebControl
    {
        protected override void OnLoad(EventArgs e)
        {
            #region manageRibbonItems

          
            // Pages outside a list context have an empty ListId and are left unchanged.
            if (SPContext.Current.ListId == Guid.Empty)
            {
                return;
            }
            var currentListId=SPContext.Current.ListId.ToString();
            var manageRibbonHepers =new ManageRibbonHelper(currentListId);

            // When ApplyToListViews is stored, hiding runs only on requests whose URL contains
            // "wpribbon" in any case; the inner if is the body of this one, so both conditions
            // must hold for the early return.
            if (this.Page.Request.Url.ToString().IndexOf("wpribbon", StringComparison.InvariantCultureIgnoreCase) == -1)
            if (manageRibbonHepers.FindCurrentAction("ApplyToListViews")) return;

            ForbiddenMenuItems = manageRibbonHepers.GetListHiddenItems();
            #endregion
            if (ForbiddenMenuItems.Count > 0)
            {
                #region manageRibbonItems
                
                // HideRibbon hides the whole command UI and returns, so per-item hiding and the
                // grid check below are skipped.
                if (ForbiddenMenuItems.Contains(ManageRibbonConstants.HideRibbon)) 
                {
                    var currentRibbonContext = SPRibbon.GetCurrent(this.Page); 
                    if (currentRibbonContext != null)
                    {
                        currentRibbonContext.CommandUIVisible = false;
                        
                     }
                    return;
                }

                MenuHelper.HideRibbonItems(this.Parent, this.MenuItems, this.ForbiddenMenuItems);

                // The null check guards ToLower; a ShowInGrid=true request while
                // "EditInGridButton" is hidden throws instead of rendering the grid.
                if (this.Page.Request.QueryString["ShowInGrid"] != null)
                if (this.Page.Request.QueryString["ShowInGrid"].ToLower() == "true")
                {
                    if (ForbiddenMenuItems.Contains("EditInGridButton"))
                    {
                        throw new UnauthorizedAccessException();
                    }
                } 
                #endregion
            }
        }

        private List<MenuItemTemplate> MenuItems = new List<MenuItemTemplate>();

        #region manageRibbonItems
        List<string> ForbiddenMenuItems;
        #endregion
    }
}
