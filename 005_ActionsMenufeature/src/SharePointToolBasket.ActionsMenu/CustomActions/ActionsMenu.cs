/*
 * Hides entries of a list's actions menu that the list's stored settings mark as hidden. On load
 * it reads the current list's hidden ids through ActionsHelper. Only if there are any, it collects
 * the sibling menu items and makes each one whose ID matches invisible.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using Microsoft.SharePoint.WebControls;
using SharePointToolBasket.ActionsMenu.Helpers;

namespace SharePointToolBasket.ActionsMenu.CustomActions
{
    public class ActionsMenu : WebControl
    {
        private List<MenuItemTemplate> MenuItems = new List<MenuItemTemplate>();
        private List<string> ForbiddenMenuItems = null;
        private const string EditInGridButton="EditInGridButton";

        protected override void OnLoad(EventArgs e)
        {
            using (ActionsHelper Helper = new ActionsHelper(Microsoft.SharePoint.SPContext.Current.Web, Microsoft.SharePoint.SPContext.Current.ListId.ToString()))
            {
                ForbiddenMenuItems = Helper.GetListHiddenItems();
                if (ForbiddenMenuItems.Count > 0)
                {
                    GetMenuItems();
                    foreach (MenuItemTemplate Item in MenuItems)
                    {
                        if (ForbiddenMenuItems.Contains(Item.ID))
                            Item.Visible = false;
                    }
                    // Hiding the button alone still lets a typed ShowInGrid=true URL work, so such
                    // a request is refused while EditInGridButton is hidden.
                    if (Page.Request.QueryString["ShowInGrid"] != null && Page.Request.QueryString["ShowInGrid"].ToLower() == "true" && ForbiddenMenuItems.Contains(EditInGridButton))
                        throw new System.UnauthorizedAccessException();
                }

            }
        }

        /// <summary>
        /// Only direct children of the parent are scanned, and controls that are not
        /// MenuItemTemplate are skipped.
        /// </summary>
        private void GetMenuItems()
        {
            for (int i = 0; i < Parent.Controls.Count; i++)
            {
                MenuItemTemplate item = Parent.Controls[i] as MenuItemTemplate;
                if (item != null)
                {
                    this.MenuItems.Add(item);
                }
            }
        }
    }
}
