/*
 * Applies the per-list hidden-item settings to a new menu. For a page in a list context it loads
 * the list's hidden ids through ManageRibbonHelper and hides the parent's MenuItemTemplate
 * children whose ID appears there. Unlike the actions menu, it does not hide the ribbon itself for
 * HideRibbon; it only skips item hiding.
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
    using RenleDor.ManageRibbonItems.Helpers;

    public class NewMenu : WebControl
    {
        protected override void OnLoad(EventArgs e)
        {
            #region manageRibbonItems


            if (SPContext.Current.ListId == Guid.Empty)
            {
                return;
            }
            var currentListId=SPContext.Current.ListId.ToString();
            var manageRibbonHepers =new ManageRibbonHelper(currentListId);

            // The nested if skips all hiding when ApplyToListViews is stored and the URL lacks
            // "wpribbon".
            if (this.Page.Request.Url.ToString().IndexOf("wpribbon", StringComparison.InvariantCultureIgnoreCase) == -1)
                if (manageRibbonHepers.FindCurrentAction("ApplyToListViews")) return;
            ForbiddenMenuItems = manageRibbonHepers.GetListHiddenItems();
            #endregion
            if (ForbiddenMenuItems.Count > 0)
            {
                #region manageRibbonItems
                if (ForbiddenMenuItems.Contains(ManageRibbonConstants.HideRibbon)) return;
                MenuHelper.HideRibbonItems(this.Parent, MenuItems, ForbiddenMenuItems);
                #endregion
            }
        }

        private List<MenuItemTemplate> MenuItems = new List<MenuItemTemplate>();

        #region manageRibbonItems
        List<string> ForbiddenMenuItems;
        #endregion
        /// <summary>
        /// Collects only the direct children of Parent that are MenuItemTemplate, appending to
        /// MenuItems without clearing it.
        /// </summary>
        private void GetMenuItems()
        {
            for (int i = 0; i < this.Parent.Controls.Count; i++)
            {
                MenuItemTemplate menuItem = null;
                menuItem = this.Parent.Controls[i] as MenuItemTemplate;

                if (menuItem != null)
                {
                    MenuItems.Add(menuItem);
                }
            }
        }
    }
}
