/*
 * Hides the menu items under a control whose IDs appear in a forbidden list.
 */
namespace RenleDor.ManageRibbonItems.Helpers
{
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.WebControls;
    using Microsoft.Web.CommandUI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls;
    public static class MenuHelper
    {
        
        
        public static void HideRibbonItems(Control Parent,List<MenuItemTemplate> MenuItems,List<string> ForbiddenMenuItems)
        {
            // Only direct children of Parent are scanned, and they are appended to the caller's
            // MenuItems list, so entries already in it are checked as well.
            for (int i = 0; i < Parent.Controls.Count; i++)
            {
                MenuItemTemplate menuItem=null;
                menuItem = Parent.Controls[i] as MenuItemTemplate;

                if (menuItem != null)
                {
                    MenuItems.Add(menuItem);

                }
            }



            foreach (MenuItemTemplate menuItem in MenuItems)
            {

                // ID matching is exact and case-sensitive; e.g. "Upload" hides an item with ID
                // "Upload" but not "upload".
                if (ForbiddenMenuItems.Contains(menuItem.ID))
                    menuItem.Visible = false;




            }

        }
    }
}
