/*
 * Provisions and removes a per-web drop box built on the list titled "DropBox". Activation takes
 * the web from the feature's parent and stores it and the list in fields that every private helper
 * reads. It then adds a Quick Launch link, a hidden text field, contributor rights for
 * authenticated users, item event receivers and a default view filtered by creator. Last, it
 * creates a hidden companion list. Deactivation deletes both lists and the Quick Launch link.
 * Errors in either path are logged and rethrown to the caller.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Runtime.InteropServices;
using Microsoft.SharePoint.Navigation;
using System.Linq;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.Features.DropBox
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("1a66565e-e464-4eec-9af8-cb1eb17ddac0")]
    public class DropBoxEventReceiver : SPFeatureReceiver
    {
        /// <summary>
        /// List and CurrentWeb are assigned at the start of each feature callback, and the helpers
        /// assume they are set, so a helper must only run after that assignment.
        /// </summary>
        SPList List;
        SPWeb CurrentWeb;

        #region Overloaded Methods

        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            try
            {
                CurrentWeb = properties.Feature.Parent as SPWeb;

                // The string indexer looks the list up by title, so the list must already exist in
                // the web when activation runs.
                List = CurrentWeb.Lists["DropBox"];
                // NoCrawl keeps the list's items out of search crawling; this flag gets its own
                // Update before the other changes.
                List.NoCrawl = true;
                List.Update();

                AdjustQuickLaunch();
                AddFields();
                AdjustSecurity();
                AddEvents();
                AdjustDefaultView();
                // This second Update saves list-level changes made by the helpers above before the
                // companion list is created.
                List.Update();
                AddActivityFeedList();
            }
            catch(Exception ex)
            {
                Logger.LogError(Logger.LOGCATEGORY_DROPBOX,ex.Message);
                throw;
            }
            
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            try
            {
                CurrentWeb = properties.Feature.Parent as SPWeb;
                // TryGetList returns null instead of throwing, so deactivation still works when
                // either list is already gone.
                SPList DropBoxList = CurrentWeb.Lists.TryGetList("DropBox");
                if (DropBoxList != null)
                    DropBoxList.Delete();
                // This title must match the one AddActivityFeedList creates.
                SPList HiddenList = CurrentWeb.Lists.TryGetList("Dropbox ActivityFeeds");
                if (HiddenList != null)
                    HiddenList.Delete();
                RemoveFromQuickLaunch();
            }
            catch (Exception ex)
            {
                Logger.LogError(Logger.LOGCATEGORY_DROPBOX, ex.Message);
                throw;
            }
        }

        private void AdjustQuickLaunch()
        {
            SPNavigationNodeCollection quicklaunch = CurrentWeb.Navigation.QuickLaunch;
            // The node points to the relative page dropbox.aspx, and RemoveFromQuickLaunch later
            // finds the node by that page name.
            quicklaunch.AddAsLast(new SPNavigationNode("Dropbox", "dropbox.aspx"));
            CurrentWeb.Update();
        }

        private void RemoveFromQuickLaunch()
        {
            SPNavigationNode ToDelete = null;
            foreach (SPNavigationNode navNode in CurrentWeb.Navigation.QuickLaunch)
            {
                // Only the first node whose URL contains dropbox.aspx is chosen. It is deleted
                // after the loop, so the collection is not changed while it is being enumerated.
                if (navNode.Url.Contains("dropbox.aspx"))
                {
                    ToDelete = navNode;
                    break;
                }
            }
            if (ToDelete != null)
            {
                ToDelete.Delete();
            }
        }

        private void AddFields()
        {
            string FieldTypeName = SPFieldType.Text.ToString();
            // CreateNewField only builds a definition. After Add, the field is read back from the
            // list by name, so the default value and the Hidden flag are set on the stored field.
            SPField NewField = List.Fields.CreateNewField(FieldTypeName, "ConfidentialityLevel");
            List.Fields.Add(NewField);
            NewField = List.Fields["ConfidentialityLevel"];
            NewField.DefaultValue = ConfidentialityLevels.EveryOne;
            NewField.Hidden = true;
            NewField.Update();
        }

        private void AdjustSecurity()
        {
            // Passing true copies the web's existing role assignments onto the list before the
            // extra assignment is added, so current permissions are kept.
            List.BreakRoleInheritance(true);
            // Every authenticated user gets Contributor rights on this list only; EnsureUser adds
            // that principal to the web if it is not known there yet.
            SPRoleAssignment assignment = new SPRoleAssignment(CurrentWeb.EnsureUser("NT AUTHORITY\\authenticated users"));
            assignment.RoleDefinitionBindings.Add(CurrentWeb.RoleDefinitions.GetByType(SPRoleType.Contributor));
            List.RoleAssignments.Add(assignment);
        }

        private void AddEventReceiverToList(SPEventReceiverType type)
        {
            SPEventReceiverDefinition receiver = List.EventReceivers.Add();
            receiver.Type = type;
            // The assembly full name and class name must match the deployed assembly and handler
            // type, or SharePoint cannot load the handler when an item event fires.
            receiver.Assembly = "RenleDor.DropBox, Version=1.0.0.0, Culture=neutral, PublicKeyToken=c9df45fabad0b6fe";
            receiver.Class = "RenleDor.DropBox.Events.DropBoxItemEvents";
            receiver.Update();
        }

        private void AddEvents()
        {
            // Five registrations bind the same handler class to the synchronous ItemAdding,
            // ItemUpdating and ItemDeleting events and to the asynchronous ItemUpdated and
            // ItemAdded events.
            AddEventReceiverToList(SPEventReceiverType.ItemAdding);
            AddEventReceiverToList(SPEventReceiverType.ItemUpdating);
            AddEventReceiverToList(SPEventReceiverType.ItemUpdated);
            AddEventReceiverToList(SPEventReceiverType.ItemDeleting);
            AddEventReceiverToList(SPEventReceiverType.ItemAdded);
        }

        private void AdjustDefaultView()
        {
            SPView ListDefaultView = List.DefaultView;
            // The CAML sorts by file name and keeps only items whose Author equals the current
            // user's ID, so each user's default view lists only the files that user added.
            ListDefaultView.Query = "<OrderBy><FieldRef Name='FileLeafRef' /></OrderBy><Where><Eq><FieldRef Name='Author' /><Value Type='Integer'><UserID Type='Integer' /></Value></Eq></Where>";
            ListDefaultView.Update();
        }

        private void AddActivityFeedList()
        {
            // A grid list with one text column for the document id and one for the document name;
            // it is kept off Quick Launch and hidden.
            Guid ReferenceListGuid = CurrentWeb.Lists.Add("Dropbox ActivityFeeds", "", SPListTemplateType.CustomGrid);
            CurrentWeb.Update();
            SPList ReferenceList = CurrentWeb.Lists[ReferenceListGuid];
            ReferenceList.OnQuickLaunch = false;
            SPField DocumentIdField = ReferenceList.Fields.CreateNewField(SPFieldType.Text.ToString(), "ActivityDocumentId");
            SPField DocumentNameField = ReferenceList.Fields.CreateNewField(SPFieldType.Text.ToString(), "ActivityDocumentName");
            ReferenceList.Fields.Add(DocumentIdField);
            ReferenceList.Fields.Add(DocumentNameField);
            ReferenceList.Hidden = true;
            ReferenceList.Update();
        }
        #endregion
    }
}
