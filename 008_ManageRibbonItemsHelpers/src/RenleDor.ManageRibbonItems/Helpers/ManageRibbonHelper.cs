/*
 * Reads and writes one list's ribbon settings: a single semicolon-separated string in the list
 * root folder's property bag under ManageRibbonProperty. The constructor resolves the list from
 * the current web by Guid and caches the string at that moment, so later reads see the cached
 * copy, not writes made by UpdateProperties. FindCurrentAction and GetListHiddenItems both parse
 * that cached string, and ActionsIds supplies the fixed choices shown by the settings page.
 */
namespace RenleDor.ManageRibbonItems.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.SharePoint;
    
    internal class ManageRibbonHelper
    {

        internal   ManageRibbonHelper(string ListId)
        {
            
            // new Guid throws on a null or malformed id, so a bad List parameter fails here.
            _CurrentList = SPContext.Current.Web.Lists[new Guid(ListId)];
            _CurrentListId = _CurrentList.ID.ToString();
            CurrentSettings = SPPropertyObject<SPFolder>.GetProperty(_CurrentList.RootFolder, ManageRibbonConstants.ManageRibbonProperty);
        }

        

        internal  ManageRibbonHelper()
        {
           

        }

        /// <summary>
        /// Returns 20 ids in the order the settings page lists them; ApplyToListViews is absent
        /// because the page has its own checkbox for it.
        /// </summary>
        internal   List<string> ActionsIds()
        {
            var actionsIds = new List<string>();
            actionsIds.Add(ManageRibbonConstants.HideRibbon);
            actionsIds.Add("EditInGridButton");
            actionsIds.Add(ManageRibbonConstants.ChangeOrder);
            actionsIds.Add(ManageRibbonConstants.OpenInExplorer);
            actionsIds.Add(ManageRibbonConstants.ShowInStdViewButton);
            actionsIds.Add(ManageRibbonConstants.SubscribeButton);
            actionsIds.Add(ManageRibbonConstants.NewRowButton);
            actionsIds.Add(ManageRibbonConstants.TaskPaneButton);
            actionsIds.Add(ManageRibbonConstants.TotalsButton);
            actionsIds.Add(ManageRibbonConstants.RefreshDataButton);
            actionsIds.Add(ManageRibbonConstants.ExportToSpreadsheet);
            actionsIds.Add(ManageRibbonConstants.ExportToDatabase);
            actionsIds.Add(ManageRibbonConstants.DiagramButton);
            actionsIds.Add(ManageRibbonConstants.ViewRSS);
            actionsIds.Add(ManageRibbonConstants.AddToMyLinksButton);
            actionsIds.Add(ManageRibbonConstants.OfflineButton);
            actionsIds.Add(ManageRibbonConstants.New0);
            actionsIds.Add(ManageRibbonConstants.NewFolder);
            actionsIds.Add(ManageRibbonConstants.Upload);
            actionsIds.Add(ManageRibbonConstants.MultipleUpload);



            return actionsIds;
        }

        /// <summary>
        /// Re-splits the cached string on each call, so the settings page parses it once per action
        /// id.
        /// </summary>
        internal bool FindCurrentAction(string CurrentAction)
        {
            if (GetListHiddenItems().Contains(CurrentAction))
                return true;
            else return false;
        }

        internal List<string> GetListHiddenItems()
        {
            List<string> MenuCommands = new List<string>();

            // If CurrentSettings is null, as after the parameterless constructor, Split throws and
            // the catch returns an empty list.
            try
            {


                string[] MenuCommandsString = CurrentSettings.Split(new char[] { ';' });
                foreach (string MenuCommandString in MenuCommandsString)
                {
                    MenuCommands.Add(MenuCommandString);
                }

            }
            catch
            {

            }
            return MenuCommands;
        }

      

        /// <summary>
        /// Replaces the whole stored string; the cached CurrentSettings is not refreshed.
        /// </summary>
        internal void UpdateProperties(string PropertyValue)
        {
            SPPropertyObject<SPFolder>.AddOrUpdateProperty(SPObject: _CurrentList.RootFolder, PropertyName: ManageRibbonConstants.ManageRibbonProperty, PropertyValue: PropertyValue);
        }
        private SPList _CurrentList;
        private string CurrentSettings;
        private string _CurrentListId;
     }

}
