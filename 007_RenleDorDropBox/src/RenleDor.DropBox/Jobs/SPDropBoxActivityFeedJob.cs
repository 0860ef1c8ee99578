/*
 * Timer job that turns pending drop box activities into news feed events for the owner's
 * colleagues. Execute uses the parent web application's first site collection to get a service
 * context and profile manager. It then passes the root web of the My Site host, or of that same
 * site if it already is the host, to ProcessFeeds. ProcessFeeds reads the pending entries, builds
 * one event per entry with CreateActivity and multicasts it. Fields carry state between these
 * steps: ctx and the profile manager come from Execute, and the owner's login and ActivityManager
 * are set per entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.Office.Server.UserProfiles;
using Microsoft.Office.Server.ActivityFeed;
using Microsoft.Office.Server.Security;
using Microsoft.SharePoint.Administration;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.Jobs
{
    public class SPDropBoxActivityFeedJob : SPJobDefinition
    {
        #region Properties
        /// <summary>
        /// Execute sets ctx, the profile manager and MySiteUrl, and ProcessFeeds sets UserLoginName
        /// and DropBoxActivityManager for each entry; CreateActivity reads all of them, so it only
        /// works during a run.
        /// </summary>
        UserProfileManager DropBoxUserProfileManager;
        ActivityManager DropBoxActivityManager;
        SPServiceContext ctx;
        string UserLoginName;
        string MySiteUrl;
        #endregion

        #region Initialization
        /// <summary>
        /// SharePoint needs the parameterless constructor to load the persisted job definition.
        /// </summary>
        public SPDropBoxActivityFeedJob() { }
        /// <summary>
        /// SPJobLockType.Job lets only one server in the farm run each scheduled execution.
        /// </summary>
        public SPDropBoxActivityFeedJob(string JobName, SPWebApplication TargetWebApp) : base(JobName, TargetWebApp, null, SPJobLockType.Job) { }
        #endregion

        #region Functionality
        public override void Execute(Guid targetInstanceId)
        {
            SPWebApplication webApplication = this.Parent as SPWebApplication;
            using(SPSite site = new SPSite(webApplication.Sites[0].Url))
            {
                ctx = SPServiceContext.GetContext(site);
                DropBoxUserProfileManager = new UserProfileManager(ctx);
                MySiteUrl = DropBoxUserProfileManager.MySiteHostUrl.ToString();
                // The URLs are compared as plain strings; when they are equal, the site that is
                // already open is reused instead of opening a second one.
                if (site.Url != MySiteUrl)
                {
                    using (SPSite MySite = new SPSite(MySiteUrl))
                    {
                        using (SPWeb Web = MySite.OpenWeb())
                        {
                            ProcessFeeds(Web);
                        }
                    }
                }
                else
                {
                    using (SPWeb Web = site.OpenWeb())
                    {
                        ProcessFeeds(Web);
                    }
                }
            }
        }

        private void ProcessFeeds(SPWeb Web)
        {
            ActivityGatherer gatherer = new ActivityGatherer(Web);
            List<UserActivity> PendingActivities = gatherer.GetPendingActivities();
            foreach (UserActivity PendingActivity in PendingActivities)
            {
                try
                {
                    // ActivityOwner is a login used to load the profile and, through the
                    // UserLoginName field, in the link that CreateActivity builds.
                    UserLoginName = PendingActivity.ActivityOwner;
                    UserProfile User = DropBoxUserProfileManager.GetUserProfile(UserLoginName);
                    DropBoxActivityManager = new ActivityManager(User, ctx);
                    // The type name must match the one the ManageDropBox feature registers.
                    ActivityType DropBoxActivityType = DropBoxActivityManager.ActivityTypes["ActivityFeed_DropBox_Type_Pub"];
                    // The same profile is passed as owner and publisher, so the user is both the
                    // actor and the publisher of the event.
                    ActivityEvent activity_event = CreateActivity(User, User, DropBoxActivityType, PendingActivity.DocumentName, PendingActivity.DocumentId);
                    List<ActivityEvent> activities = new List<ActivityEvent>();
                    activities.Add(activity_event);
                    List<Int64> user_ids = new List<Int64>();
                    user_ids.Add(activity_event.Owner.Id);
                    Dictionary<Int64, MinimalPerson> user_tree_nodes;
                    Dictionary<Int64, List<MinimalPerson>> user_recipient_colleagues;
                    // These calls find the owner's colleagues and rights, build the events each
                    // recipient should get, collect them into one list and write that list in a
                    // single batch.
                    ActivityFeedGatherer.GetUsersColleaguesAndRights(DropBoxActivityManager, user_ids, out user_tree_nodes, out user_recipient_colleagues);
                    Dictionary<Int64, List<ActivityEvent>> user_activity_of_recipient;
                    ActivityFeedGatherer.MulticastActivityEvents(DropBoxActivityManager, activities, user_recipient_colleagues, out user_activity_of_recipient);
                    List<ActivityEvent> unpublishedActivities;
                    ActivityFeedGatherer.CollectActivityEventsToConsolidate(user_activity_of_recipient, out unpublishedActivities);
                    ActivityFeedGatherer.BatchWriteActivityEvents(unpublishedActivities, 0, user_activity_of_recipient.Count);
                    // Recycle is reached only after every publishing step succeeds. On an
                    // exception, the error is logged under the feed category and the loop moves to
                    // the next entry without recycling this one.
                    PendingActivity.Recycle();
                }
                catch (Exception ex)
                {
                    Logger.LogError(Logger.LOGCATEGORY_FEED,ex.Message);
                }
            }
            gatherer.Recycle();
        }

        public ActivityEvent CreateActivity(UserProfile OwnerProfile, UserProfile PublisherProfile, ActivityType ActivityType, string DocumentName, string DocumentId)
        {
            // Wrap the actor and publisher in ActivityFeed entities
            Entity OwnerEntity = new MinimalPerson(OwnerProfile).CreateEntity(DropBoxActivityManager);
            Entity PublisherEntity = new MinimalPerson(PublisherProfile).CreateEntity(DropBoxActivityManager);

            // Instantiate an ActivityManager object to program against the ActivityFeed Service
            ActivityManager activityManager = new ActivityManager(PublisherProfile, ctx);

            // Create an ActivityEvent
            ActivityEvent activity = ActivityEvent.CreateActivityEvent(activityManager, ActivityType.ActivityTypeId, OwnerEntity, PublisherEntity);
            activity.Name = ActivityType.ActivityTypeName;
            // The event is marked public, so recipients beyond the owner can see it.
            activity.ItemPrivacy = (int)Privacy.Public;
            activity.Owner = OwnerEntity;  // can be different from who publishes the content
            activity.Publisher = PublisherEntity;

            Link lnk = new Link();
            lnk.Href = string.Format("{0}dropbox.aspx?accountname={1}&doc={2}", MySiteUrl, UserLoginName, DocumentId);
            lnk.Name = DocumentName;
            activity.Link = lnk;

            // Commit saves the event before it is returned to ProcessFeeds for multicasting.
            activity.Commit();
            
            return activity;
        }

        #endregion
    }
}
