/*
 * Reads entries from a web's "Dropbox ActivityFeeds" list, lets callers flag handled entries, and
 * deletes the flagged ones in one batch. GetPendingActivities must run before Recycle, because it
 * fills the in-memory snapshot and the list ID that the delete batch uses. Callers flag entries
 * through UserActivity.Recycle between the two calls. AddActivity works on its own and switches to
 * elevated privileges when the user cannot add items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace RenleDor.DropBox.Helpers
{
	/// <summary>
	/// One row of the activity list, with the owner taken from the Title column. IsRecycled is only
	/// a flag: it is set once, never cleared, and the gatherer's Recycle reads it to pick rows to
	/// delete.
	/// </summary>
	public class UserActivity
	{
        public int ActivityId { get; set; }
        public string DocumentId { get; set; }
        public string DocumentName { get; set; }
        public string ActivityOwner { get; set; }

        private bool _IsRecycled;

        public bool IsRecycled { get { return _IsRecycled; } }

        public void Recycle()
        {
            _IsRecycled = true;
        }
    }

    public class ActivityGatherer
    {
        private List<UserActivity> PendingActivities;
        private string ListId;
        private SPWeb Web;
        private SPList ActivityList;

        public ActivityGatherer(SPWeb web)
        {
            Web = web;
            ActivityList = Web.Lists[DropBoxConstants.DropboxActivityFeedsList];
        }

        public List<UserActivity> GetPendingActivities()
        {
            // Each call replaces the earlier snapshot, so flags set on activities from a previous
            // call no longer reach Recycle.
            PendingActivities = new List<UserActivity>();

            ListId = ActivityList.ID.ToString();

            SPListItemCollection Items = ActivityList.Items;
            // Iterate collection.
            foreach (SPListItem Item in Items)
            {
                // ToString on each column value throws if a row holds no Title, document name or
                // document ID.
                PendingActivities.Add(new UserActivity() { 
                   ActivityId = Item.ID,
                   ActivityOwner = Item[DropBoxConstants.TitleColumn].ToString(),
                   DocumentName = Item[DropBoxConstants.ActivityDocumentName].ToString(),
                   DocumentId = Item[DropBoxConstants.ActivityDocumentId].ToString()
                });
            }

            return PendingActivities;
        }

        public void Recycle()
        {
            if (PendingActivities == null || PendingActivities.Count == 0)
                return;

            if (string.IsNullOrEmpty(ListId))
                throw new ApplicationException("Recycle cannot be called before GetPendingActivities()");

            StringBuilder batch = new StringBuilder();

            batch.AppendFormat("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            batch.Append("<Batch>");
            
            // Only flagged activities are deleted; when none are flagged, an empty Batch element
            // is still sent.
            var ActivitiesToBeRecycled =  from a in PendingActivities where a.IsRecycled select a;


            foreach (var Activity in ActivitiesToBeRecycled)
            {
                batch.Append("<Method>");
                // Each Method element deletes one item, by its ID, from the list whose ID
                // GetPendingActivities stored.
                batch.AppendFormat("<SetList Scope=\"Request\">{0}</SetList>", ListId);
                batch.AppendFormat("<SetVar Name=\"ID\">{0}</SetVar>", Activity.ActivityId);
                batch.AppendFormat("<SetVar Name=\"Cmd\">Delete</SetVar>");
                batch.Append("</Method>");
            }


            batch.Append("</Batch>");
            Web.ProcessBatchData(batch.ToString());
            // The whole snapshot is dropped, flagged or not, so a second Recycle returns early
            // until GetPendingActivities runs again.
            PendingActivities.Clear();
        }

        public void AddActivity(string UserName, string DocumentId, string DocumentName)
        {
            SPListItem Item = null;
            SPSite Site = null;

            SPSecurity.CodeToRunElevated Elevated = delegate()
            {
                Site = new SPSite(Web.Site.Url);
                Item = Site.OpenWeb().Lists[DropBoxConstants.DropboxActivityFeedsList].Items.Add();
            };

            // Users with add rights write through the list already opened. Others get the item
            // from a new SPSite opened under elevated privileges, so the Update below also goes
            // through that elevated site.
            if (ActivityList.DoesUserHavePermissions(SPBasePermissions.AddListItems))
            {
                Item = ActivityList.Items.Add();
            }
            else
            {
                SPSecurity.RunWithElevatedPrivileges(Elevated);
            }
 

            Item[DropBoxConstants.TitleColumn] = UserName; 
            Item[DropBoxConstants.ActivityDocumentId] = DocumentId;
            Item[DropBoxConstants.ActivityDocumentName] = DocumentName;
            Item.Update();
            // Only the elevated path sets Site, and it is disposed only after Update, because the
            // item came from it.
            if (Site != null)
                Site.Dispose();
        }
    }
}
