/*
 * Enforces per-user DropBox rules on list item events and keeps a running byte count of each
 * user's storage. Before an add, or an update that changes file size, an upload is checked against
 * three rules: it must sit in the user's own folder path, its extension must not be on the farm's
 * blocked list, and it must fit within the farm quota. After adds, size-changing updates and
 * deletes, the byte difference is written to the Title field of the user's folder, found at
 * DropBox root / GetUserRootFolder() / login. Event firing is turned off around that write, so
 * updating the folder does not re-enter these handlers.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using RenleDor.DropBox.Helpers;
using Microsoft.SharePoint.Administration;


namespace RenleDor.DropBox.Events
{
    /// <summary>
    /// List Item Events
    /// </summary>

    public class DropBoxItemEvents : SPItemEventReceiver
    {
        /// <summary>
        /// This is the quota in bytes while the farm property is empty. PerformAddingUpdatingChecks
        /// overwrites it once the property is set; for example, "30" gives 30,000,000.
        /// </summary>
        private long MaxQuota = 25000000; //25 megabytes
        /// <summary>
        /// An item is being added.
        /// </summary>
        public override void ItemAdding(SPItemEventProperties properties)
        {
           PerformAddingUpdatingChecks(properties);
        }

        /// <summary>
        /// An item is being updated.
        /// </summary>
        public override void ItemUpdating(SPItemEventProperties properties)
        {
            // Only a change in vti_filesize triggers the checks, so metadata-only edits skip the
            // path, extension and quota rules.
            if(Convert.ToString(properties.BeforeProperties["vti_filesize"]) != Convert.ToString(properties.AfterProperties["vti_filesize"]))
                PerformAddingUpdatingChecks(properties);
        }

        public override void ItemUpdated(SPItemEventProperties properties)
        {
            string author = properties.ListItem.GetNonClaimUserLogin("Author");

            if (properties.ListItem.FileSystemObjectType != SPFileSystemObjectType.Folder)
            {
                // Usage is adjusted by the difference in size, so growing a file from 3,000,000 to
                // 5,000,000 bytes adds 2,000,000. A null before-size skips the adjustment.
                if (properties.BeforeProperties["vti_filesize"] != null && properties.ListItem.File.Length.ToString() != properties.BeforeProperties["vti_filesize"].ToString())
                {
                    long oldsize = Convert.ToInt64(properties.BeforeProperties["vti_filesize"].ToString());
                    SetCurrentUsage(properties, properties.ListItem.File.Length - oldsize, author);
                }

                AddActivityFeed(properties);
            }
        }

        public override void ItemAdded(SPItemEventProperties properties)
        {
            string author = properties.ListItem.GetNonClaimUserLogin("Author");
            if (properties.ListItem.FileSystemObjectType == SPFileSystemObjectType.Folder)
                return;

            // A site admin's action is charged to the author's folder, and any other user's action
            // to their own folder, as SetCurrentUsage resolves the login.
            SetCurrentUsage(properties, properties.ListItem.File.Length, author);

            AddActivityFeed(properties);
        }

        public override void ItemDeleting(SPItemEventProperties properties)
        {
            string author = properties.ListItem.GetNonClaimUserLogin("Author");

            // Users who are not site admins may only delete items whose Author login equals their
            // own. The usage change below runs only for deletes that are allowed.
            if(!properties.Web.CurrentUser.IsSiteAdmin)
                if (author != properties.Web.GetNonClaimUserLogin())
                {
                    properties.Cancel = true;
                    properties.ErrorMessage = "You cannot delete a document you do not own";
                    return;
                }

            if (properties.ListItem.FileSystemObjectType != SPFileSystemObjectType.Folder)
                SetCurrentUsage(properties, properties.ListItem.File.Length * -1, author);

        }

        private void AddActivityFeed(SPItemEventProperties properties)
        {
            // The activity feed feature writes "1" to this web application property on activation
            // and an empty string on deactivation. Entries are therefore added only while the
            // feature is active, and only for items marked MyColleagues.
            if (!string.IsNullOrEmpty(SPPropertyObject<SPWebApplication>.GetProperty(properties.Web.Site.WebApplication, "DropBoxActivityFeedActivated")))
                switch (properties.ListItem["ConfidentialityLevel"].ToString())
                {
                    case ConfidentialityLevels.MyColleagues:
                        //Add an entry to the activity feed
                        ActivityGatherer oAG = new ActivityGatherer(properties.Web);
                        oAG.AddActivity(properties.Web.GetNonClaimUserLogin(), properties.ListItemId.ToString(), properties.ListItem.File.Name);
                        break;
                    default:
                        break;

                }
        }

        private void PerformAddingUpdatingChecks(SPItemEventProperties properties)
        {
            string login = properties.Web.GetNonClaimUserLogin().GetReworkedUserName();
            // The slashes around the pattern stop login "ab" from matching a folder named "abc".
            // Appending "/" to AfterUrl lets the URL of the user folder itself match as well.
            if (!(properties.AfterUrl + "/").Contains("/" + login.GetUserRootFolder() + "/" + login + "/"))
            {
                properties.Cancel = true;
                properties.ErrorMessage = "You can only upload documents into your dropbox";
                return;
            }

            // The "ValidExtensions" value is used as a blocked list. The URL's text from its last
            // dot, such as ".exe", is rejected if it appears anywhere in that value, and an unset
            // property reads as an empty string and blocks nothing.
            string sForbiddenExtensions = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, "ValidExtensions");
            int extensionIndex = properties.AfterUrl.LastIndexOf(".");

            if (sForbiddenExtensions != null && extensionIndex >= 0)
                if (sForbiddenExtensions.Contains(properties.AfterUrl.Substring(extensionIndex)))
                {
                    properties.Cancel = true;
                    properties.ErrorMessage = "Files with this extension cannot be uploaded";
                    return;
                }

            // With no size there is nothing to measure. On an add the before-size is absent and
            // Convert.ToInt64 turns null into 0, so the difference is the full new size.
            if (properties.AfterProperties["vti_filesize"] == null)
                return;

            // get the file size from the event arguments.
            long fileSizeInBytes = Convert.ToInt64(properties.AfterProperties["vti_filesize"].ToString()) - Convert.ToInt64(properties.BeforeProperties["vti_filesize"]);

            //Custom Property Bag
            string sQuota = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, "DropBoxMaxFolderSize");
            // The farm value is in megabytes, so "25" gives 25 * 1,000,000 = 25,000,000 bytes.
            if (!string.IsNullOrEmpty(sQuota))
                MaxQuota = Convert.ToInt16(sQuota) * 1000000L;

            // Passing null makes GetCurrentUsage read the current user's folder, which is the
            // folder the path check above required.
            long lCurrentUsage = GetCurrentUsage(properties.Web,null);

            // For example, 24,000,000 bytes used plus a 2,000,000 difference exceeds 25,000,000,
            // so the upload is cancelled. Reaching the quota exactly is allowed.
            if (lCurrentUsage + fileSizeInBytes > MaxQuota)
            {
                properties.Cancel = true;
                properties.ErrorMessage = "This file could not be uploaded because you would exceed the authorized quota";
            }
        }
        /// <summary>
        /// Get the current users quota usage
        /// </summary>
        /// <param name="w">The current web</param>
        /// <param name="author">The item author</param>
        /// <returns></returns>
        private long GetCurrentUsage(SPWeb w, string author)
        {
            // Site admins can look up another author's folder, while any other caller resolves to
            // their own login.
            string login = w.CurrentUser.IsSiteAdmin ? (author == null ? w.GetNonClaimUserLogin().GetReworkedUserName() : author.GetReworkedUserName()) : w.GetNonClaimUserLogin().GetReworkedUserName();

            SPFolder folder = w.Lists["DropBox"].RootFolder.SubFolders[login.GetUserRootFolder()].SubFolders[login];

            // An empty Title counts as zero usage.
            if (folder.Item["Title"] != null)
                return Convert.ToInt64(folder.Item["Title"].ToString());
            else
                return 0;
        }
        /// <summary>
        /// Set the current users quota usage
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="size"></param>
        private void SetCurrentUsage(SPItemEventProperties properties, long size, string author)
        {
            bool recoveryAttempt = false;
            short iRecoveryAttempts = 0;

            SPWeb w = properties.Web;

            //To prevent remote exceptions, we try to update first on the current web, if this fails, we try again in a new web

            string login = 
                properties.Web.CurrentUser.IsSiteAdmin ? 
                (author == null ? 
                properties.Web.GetNonClaimUserLogin().GetReworkedUserName() : 
                author.GetReworkedUserName()) : 
                properties.Web.GetNonClaimUserLogin().GetReworkedUserName();

            // Up to three Update attempts are made: the first on properties.Web, and each later
            // one on a new web from OpenWeb. The third SPException raises ApplicationException.
            while (true)
            {
                if (recoveryAttempt)
                    w = properties.OpenWeb();

                SPFolder folder = w.Lists["DropBox"].RootFolder.SubFolders[login.GetUserRootFolder()].SubFolders[login];

                // The stored total is read again on each attempt, so a retry adds size to the
                // value loaded from the fresh web.
                folder.Item["Title"] = Convert.ToInt64(folder.Item["Title"].ToString()) + size;

                try
                {
                    //We instruct the system to ignore api events to prevent circular reference
                    using (new DisabledItemEventsScope())
                    {
                        folder.Item.Update();
                    }
                    break;
                }
                catch (SPException)
                {
                    iRecoveryAttempts++;
                    recoveryAttempt = true;
                    if (iRecoveryAttempts >= 3)
                        throw new ApplicationException("Dropbox:could not update user storage");
                        continue;
                }
                finally
                {
                    // Only webs opened here are disposed. properties.Web belongs to the event, and
                    // the reference check keeps it from being disposed even after the first
                    // failure.
                    if (recoveryAttempt && w != properties.Web)
                        w.Dispose();

                }
            }
        }
    }

    /// <summary>
    /// Saves the event-firing flag when created, clears it, and restores the saved value on
    /// Dispose. It must wrap the guarded code in a using block so the flag is restored even if that
    /// code throws.
    /// </summary>
    public class DisabledItemEventsScope : SPItemEventReceiver, IDisposable
    {
        public DisabledItemEventsScope()
        {
            this.eventFiringEnabledStatus = this.EventFiringEnabled;
            this.EventFiringEnabled = false;
        }

        public void Dispose()
        {
            this.EventFiringEnabled = this.eventFiringEnabledStatus;
        }

        bool eventFiringEnabledStatus;
    }
}
