// Stand-in for SharePoint Server's activity feed (Microsoft.Office.Server.ActivityFeed): the farm's
// activity schema (applications, their types and templates) and the events written, held in memory.
// The colleagues of an owner, who receive his events, are the profiles that have him among their colleagues.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Server.UserProfiles;
using Microsoft.SharePoint;

namespace Microsoft.Office.Server.ActivityFeed
{
    internal static class ActivityStore
    {
        internal static readonly List<ActivityApplication> Applications = new List<ActivityApplication>();
        internal static readonly List<ActivityEvent> Events = new List<ActivityEvent>();
        internal static long LastId;

        internal static void Write(ActivityEvent activity)
        {
            lock (Events)
            {
                activity.ActivityEventId = ++LastId;
                Events.Add(activity);
            }
        }
    }

    public class ActivityManager
    {
        private readonly UserProfile _Profile;

        public ActivityManager(UserProfile userProfile, SPServiceContext serviceContext) { _Profile = userProfile; }

        public ActivityApplicationCollection ActivityApplications { get { return new ActivityApplicationCollection(); } }

        /// <summary>The types of every application.</summary>
        public ActivityTypesCollection ActivityTypes
        {
            get { lock (ActivityStore.Applications) return new ActivityTypesCollection(null, ActivityStore.Applications.SelectMany(a => a.Types).ToList()); }
        }

        public bool PrepareToAllowSchemaChanges() { return true; }

        /// <summary>The events written to the user's own feed.</summary>
        public ActivityEventsCollection GetActivitiesForMe()
        {
            ActivityEventsCollection events = new ActivityEventsCollection();
            lock (ActivityStore.Events) events.AddRange(ActivityStore.Events.Where(e => e.RecipientId == _Profile.RecordId));
            return events;
        }
    }

    public class ActivityApplicationCollection
    {
        internal ActivityApplicationCollection() { }

        public ActivityApplication this[string applicationName]
        {
            get { lock (ActivityStore.Applications) return ActivityStore.Applications.FirstOrDefault(a => a.ApplicationName == applicationName); }
        }

        public ActivityApplication Create(string applicationName) { return new ActivityApplication(applicationName); }
    }

    public class ActivityApplication
    {
        internal readonly List<ActivityType> Types = new List<ActivityType>();

        internal ActivityApplication(string name) { ApplicationName = name; }

        public string ApplicationName { get; private set; }
        public ActivityTypesCollection ActivityTypes { get { return new ActivityTypesCollection(this, Types); } }

        public void Commit() { lock (ActivityStore.Applications) if (!ActivityStore.Applications.Contains(this)) ActivityStore.Applications.Add(this); }
        public void Refresh(bool force) { }
    }

    public class ActivityTypesCollection
    {
        private readonly ActivityApplication _Application;
        private readonly List<ActivityType> _Types;

        internal ActivityTypesCollection(ActivityApplication application, List<ActivityType> types) { _Application = application; _Types = types; }

        public ActivityType this[string activityTypeName] { get { return _Types.FirstOrDefault(t => t.ActivityTypeName == activityTypeName); } }

        public ActivityType Create(string activityTypeName) { return new ActivityType(_Application, activityTypeName); }
    }

    public class ActivityType
    {
        private static long _LastId;
        private readonly ActivityApplication _Application;
        internal readonly Dictionary<string, ActivityTemplate> Templates = new Dictionary<string, ActivityTemplate>();

        internal ActivityType(ActivityApplication application, string name) { _Application = application; ActivityTypeName = name; }

        public long ActivityTypeId { get; private set; }
        public string ActivityTypeName { get; private set; }
        public string ActivityTypeNameLocStringResourceFile { get; set; }
        public string ActivityTypeNameLocStringName { get; set; }
        public bool IsPublished { get; set; }
        public bool IsConsolidated { get; set; }
        public ActivityTemplatesCollection ActivityTemplates { get { return new ActivityTemplatesCollection(this); } }

        public void Commit()
        {
            lock (_Application.Types)
            {
                if (ActivityTypeId == 0) ActivityTypeId = System.Threading.Interlocked.Increment(ref _LastId);
                if (!_Application.Types.Contains(this)) _Application.Types.Add(this);
            }
        }

        public void Refresh(bool force) { }
    }

    public class ActivityTemplatesCollection
    {
        private readonly ActivityType _Type;
        internal ActivityTemplatesCollection(ActivityType type) { _Type = type; }

        public static string CreateKey(bool isMultivalued) { return isMultivalued ? "MultiValued" : "SingleValued"; }

        public ActivityTemplate this[string key] { get { ActivityTemplate template; lock (_Type.Templates) return _Type.Templates.TryGetValue(key, out template) ? template : null; } }

        public ActivityTemplate Create(bool isMultivalued) { return new ActivityTemplate(_Type, isMultivalued); }
    }

    public class ActivityTemplate
    {
        private readonly ActivityType _Type;

        internal ActivityTemplate(ActivityType type, bool isMultivalued) { _Type = type; IsMultivalued = isMultivalued; }

        public bool IsMultivalued { get; private set; }
        public string TitleFormatLocStringResourceFile { get; set; }
        public string TitleFormatLocStringName { get; set; }

        public void Commit() { lock (_Type.Templates) _Type.Templates[ActivityTemplatesCollection.CreateKey(IsMultivalued)] = this; }
        public void Refresh(bool force) { }
    }

    public class Entity
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public class Link
    {
        public string Href { get; set; }
        public string Name { get; set; }
    }

    public class MinimalPerson
    {
        public MinimalPerson(UserProfile userProfile) { Id = userProfile.RecordId; Name = userProfile.DisplayName; AccountName = userProfile.AccountName; }

        public long Id { get; private set; }
        public string Name { get; private set; }
        public string AccountName { get; private set; }

        public Entity CreateEntity(ActivityManager activityManager) { return new Entity { Id = Id, Name = Name }; }
    }

    public class ActivityEvent
    {
        private ActivityEvent() { }

        public long ActivityEventId { get; internal set; }
        public long ActivityTypeId { get; private set; }
        /// <summary>The profile record whose feed the event is written to; 0 for the owner's own.</summary>
        public long RecipientId { get; private set; }
        public string Name { get; set; }
        public int ItemPrivacy { get; set; }
        public Entity Owner { get; set; }
        public Entity Publisher { get; set; }
        public Link Link { get; set; }

        public static ActivityEvent CreateActivityEvent(ActivityManager activityManager, long activityTypeId, Entity owner, Entity publisher)
        {
            return new ActivityEvent { ActivityTypeId = activityTypeId, Owner = owner, Publisher = publisher };
        }

        /// <summary>Writes the event as its owner's own.</summary>
        public void Commit() { ActivityStore.Write(this); }

        internal ActivityEvent CopyFor(long recipientId)
        {
            ActivityEvent copy = (ActivityEvent)MemberwiseClone();
            copy.RecipientId = recipientId;
            copy.ActivityEventId = 0;
            return copy;
        }
    }

    public class ActivityEventsCollection : List<ActivityEvent> { }

    public static class ActivityFeedGatherer
    {
        /// <summary>Each owner, and the colleagues who receive his events: the profiles that have him among their colleagues.</summary>
        public static void GetUsersColleaguesAndRights(ActivityManager activityManager, List<long> ownerIds,
            out Dictionary<long, MinimalPerson> owners, out Dictionary<long, List<MinimalPerson>> colleaguesOfOwners)
        {
            owners = new Dictionary<long, MinimalPerson>();
            colleaguesOfOwners = new Dictionary<long, List<MinimalPerson>>();
            List<UserProfile> profiles;
            lock (UserProfileManager.Profiles) profiles = UserProfileManager.Profiles.ToList();
            foreach (long id in ownerIds.Distinct())
            {
                UserProfile owner = UserProfileManager.Find(id);
                if (owner == null) continue;
                owners[id] = new MinimalPerson(owner);
                colleaguesOfOwners[id] = profiles.Where(p => p != owner && p.Colleagues.IsColleague(owner.ID)).Select(p => new MinimalPerson(p)).ToList();
            }
        }

        /// <summary>A copy of each event for each colleague of its owner, by recipient.</summary>
        public static void MulticastActivityEvents(ActivityManager activityManager, List<ActivityEvent> activityEvents,
            Dictionary<long, List<MinimalPerson>> colleaguesOfOwners, out Dictionary<long, List<ActivityEvent>> activityEventsForRecipients)
        {
            activityEventsForRecipients = new Dictionary<long, List<ActivityEvent>>();
            foreach (ActivityEvent activity in activityEvents)
            {
                List<MinimalPerson> recipients;
                if (!colleaguesOfOwners.TryGetValue(activity.Owner.Id, out recipients)) continue;
                foreach (MinimalPerson recipient in recipients)
                {
                    List<ActivityEvent> events;
                    if (!activityEventsForRecipients.TryGetValue(recipient.Id, out events)) activityEventsForRecipients[recipient.Id] = events = new List<ActivityEvent>();
                    events.Add(activity.CopyFor(recipient.Id));
                }
            }
        }

        public static void CollectActivityEventsToConsolidate(Dictionary<long, List<ActivityEvent>> activityEventsForRecipients, out List<ActivityEvent> activityEventsToConsolidate)
        {
            activityEventsToConsolidate = activityEventsForRecipients.Values.SelectMany(e => e).ToList();
        }

        /// <summary>Writes numToWrite events of the list from startIndex (as many as it holds) to their recipients' feeds.</summary>
        public static void BatchWriteActivityEvents(List<ActivityEvent> activityEvents, int startIndex, int numToWrite)
        {
            foreach (ActivityEvent activity in activityEvents.Skip(startIndex).Take(numToWrite)) ActivityStore.Write(activity);
        }
    }
}
