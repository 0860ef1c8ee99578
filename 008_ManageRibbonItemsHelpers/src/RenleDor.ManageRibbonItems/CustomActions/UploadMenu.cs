/*
 * Applies the same per-list hidden-item settings to an upload menu. With a list in SPContext it
 * reads the hidden ids from the list's root folder. It returns early for ApplyToListViews outside
 * "wpribbon" URLs or for HideRibbon, and otherwise hides the parent's forbidden MenuItemTemplate
 * children through MenuHelper. It also carries a walk up the control tree that finds an enclosing
 * ListViewWebPart.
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
    using Microsoft.SharePoint.WebPartPages;
    using System.Web.UI.WebControls.WebParts;
    using Microsoft.SharePoint.Utilities;
    using RenleDor.ManageRibbonItems.Helpers;

    public class UploadMenu : WebControl
    {
        protected override void OnLoad(EventArgs e)
        {
            #region manageRibbonItems

          
            if (SPContext.Current.ListId == Guid.Empty)
            {
                return;
            }
            var manageRibbonHepers = new ManageRibbonHelper(SPContext.Current.ListId.ToString());

            if (this.Page.Request.Url.ToString().IndexOf("wpribbon", StringComparison.InvariantCultureIgnoreCase) == -1)
                if (manageRibbonHepers.FindCurrentAction("ApplyToListViews")) return;

            ForbiddenMenuItems = manageRibbonHepers.GetListHiddenItems();
            
            #endregion
            // GetListHiddenItems splits on ';', so a stored "Upload;" yields "Upload" and an empty
            // entry, and an empty setting still gives one empty entry, making this count 1.
            if (ForbiddenMenuItems.Count > 0)
            {
                #region manageRibbonItems
                if (ForbiddenMenuItems.Contains(ManageRibbonConstants.HideRibbon)) return;
                MenuHelper.HideRibbonItems(this.Parent, this.MenuItems, this.ForbiddenMenuItems);
                #endregion
            }
        }

        private List<MenuItemTemplate> MenuItems = new List<MenuItemTemplate>();

        #region manageRibbonItems
        List<string> ForbiddenMenuItems;
        #endregion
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

        /// <summary>
        /// Returns oParent itself if it is a ListViewWebPart, else recurses through Parent links
        /// until one matches; reaching a control with no parent returns null.
        /// </summary>
        protected ListViewWebPart FindListView(Control oParent)
        {
            if (oParent is ListViewWebPart)
            {
                return oParent as ListViewWebPart;
            }
            else
            {
                if (oParent.Parent == null)
                {
                    return null;
                }
                else
                {
                    return FindListView(oParent.Parent);
                }
            }
        }
    }
}
