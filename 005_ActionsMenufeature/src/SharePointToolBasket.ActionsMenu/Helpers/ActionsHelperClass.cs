/*
 * Reads and writes which actions-menu entries are hidden for each list, keeping them as XML in a
 * property of the web. The XML is a Lists element holding List elements: each List's Name is a
 * list GUID and its Columns is a semicolon-separated string of ids. Constructors open their own
 * elevated SPSite and SPWeb, which Dispose releases, so each instance belongs in a using block.
 * Updates change the in-memory XElement, then UpdateProperties writes it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint;


namespace SharePointToolBasket.ActionsMenu.Helpers
{
    internal class ActionsHelper : IDisposable
    {
        private SPWeb _CurrentWeb = null;
        private SPSite _CurrentSite = null;
        private SPList _CurrentList = null;
        private XElement _ActionsElement = null;
        private string _CurrentListId=null;
        private const string ActionProperties = "WebActionProperties";



        /// <summary>
        /// Runs elevated, so the opened site and web act with raised rights. ListId must parse as
        /// the GUID of a list in this web, or the constructor throws. When the property is empty,
        /// _ActionsElement stays null.
        /// </summary>
        internal ActionsHelper(SPWeb CurrentWeb, string ListId)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                _CurrentSite = new SPSite(CurrentWeb.Url);
                _CurrentWeb = _CurrentSite.OpenWeb();
                _CurrentList = _CurrentWeb.Lists[new Guid(ListId)];
                _CurrentListId = _CurrentList.ID.ToString();
                string ActionStrings = _CurrentWeb.Properties[ActionProperties];

                if (!string.IsNullOrEmpty(ActionStrings))
                    _ActionsElement = XElement.Parse(ActionStrings);

            });
        }

        /// <summary>
        /// Opens only the site and web and leaves the list and XML unset, which is enough for
        /// ResetCurrentWebActionMenuSettings.
        /// </summary>
        internal ActionsHelper(SPWeb CurrentWeb)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                _CurrentSite = new SPSite(CurrentWeb.Url);
                _CurrentWeb = _CurrentSite.OpenWeb();

            });
        }

        /// <summary>
        /// Fixed set of menu ids offered on the settings page, in the order they appear there.
        /// </summary>
        internal List<string> ActionsIds()
        {
            return new List<string> { "EditInGridButton", "ChangeOrder", "OpenInExplorer", "ShowInStdViewButton", "SubscribeButton", "NewRowButton", "TaskPaneButton", "TotalsButton", "RefreshDataButton", "ExportToSpreadsheet", "ExportToDatabase", "DiagramButton", "ViewRSS", "AddToMyLinksButton", "OfflineButton" };
        }

        internal bool FindCurrentAction(string CurrentAction)
        {
            if (_ActionsElement == null)
                return false;

            // Collects the Columns text of every List element whose Name equals this list's id.
            // The check is a substring match on that text.
            IEnumerable<String> Ids = from l in _ActionsElement.Descendants("List") where l.Attribute("Name").Value.Equals(_CurrentListId) select l.Attribute("Columns").Value;
            foreach (string Id in Ids)
                if (Id.Contains(CurrentAction))
                    return true;

            return false;
        }

        internal List<string> GetListHiddenItems()
        {
            List<string> ReturnList = new List<string>();
            try
            {
                // First throws when no List matches, and a null _ActionsElement throws too; in
                // either case the catch returns an empty list. A stored value like
                // "TotalsButton;ViewRSS;" splits into TotalsButton, ViewRSS and a trailing empty
                // string.
                XElement ListElement = _ActionsElement.Descendants("List").First(el => (string)el.Attribute("Name") == _CurrentListId);

                XAttribute ListAttribute = ListElement.Attribute("Columns");

                foreach (string item in ListAttribute.Value.Split(';'))
                    ReturnList.Add(item);
            }
            catch
            {
            
            }

            return ReturnList;
        }

        internal void UpdateActionList(string ItemsToHide)
        {
            XElement ListElement = null;
            if (_ActionsElement != null)
            {
                try
                {
                    ListElement = _ActionsElement.Descendants("List").First(el => (string)el.Attribute("Name") == _CurrentListId);


                    // An empty ItemsToHide removes this list's entry, so a list with nothing
                    // hidden has no element.
                    if (!string.IsNullOrEmpty(ItemsToHide))
                    {
                        ListElement.SetAttributeValue("Columns", ItemsToHide);
                    }
                    else
                    {
                        ListElement.Remove();
                    }
                }
                catch (InvalidOperationException)
                {
                    // Reached when no List matches. The new entry comes wrapped in its own Lists
                    // element under the existing root, where Descendants still finds it.
                    _ActionsElement.Add(new XElement("Lists", new XElement("List", new XAttribute("Name", _CurrentListId), new XAttribute("Columns", ItemsToHide))));
                }
            }
            else
            {
                // With no stored XML and nothing to hide, the element stays null and
                // UpdateProperties clears the property.
                if (!string.IsNullOrEmpty(ItemsToHide))
                    _ActionsElement = new XElement("Lists", new XElement("List", new XAttribute("Name", _CurrentListId), new XAttribute("Columns", ItemsToHide)));
            }




            UpdateProperties();


        }

        public void Dispose()
        {
            try
            {

                if (_CurrentSite != null)
                    _CurrentSite.Dispose();
                if (_CurrentWeb != null)
                    _CurrentWeb.Dispose();
            }
            catch
            {

            }
        }
        internal void UpdateProperties()
        {
            // AllowUnsafeUpdates is switched on for the write and restored in finally, even if
            // Update throws.
            bool PrevUnsafeSetting = _CurrentWeb.AllowUnsafeUpdates;

            try
            {
                _CurrentWeb.AllowUnsafeUpdates = true;
                if (_ActionsElement != null)
                {
                    if (_CurrentWeb.Properties[ActionProperties] == null)
                    {
                        _CurrentWeb.Properties.Add(ActionProperties, _ActionsElement.ToString());
                    }
                    else
                    {
                        _CurrentWeb.Properties[ActionProperties] = _ActionsElement.ToString();
                    }
                }
                else
                {
                    // A null _ActionsElement stores null, clearing the saved settings.
                    _CurrentWeb.Properties[ActionProperties] = null;
                }
                _CurrentWeb.Properties.Update();
            }
            finally
            {
                _CurrentWeb.AllowUnsafeUpdates = PrevUnsafeSetting;

            }
        }

        internal void ResetCurrentWebActionMenuSettings()
        {
            _ActionsElement = null;
            UpdateProperties();
        }

    }

    public static class ActionsMenuMessages
    {
        public static string GetTranslatedMessage(string key, uint language)
        {
            // Looks up key in the ActionsMenu resource file for the given language.
            return Microsoft.SharePoint.Utilities.SPUtility.GetLocalizedString(String.Format("$Resources:{0}", key), "ActionsMenu", language);
        }
    }

}
