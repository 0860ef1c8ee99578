// Stand-in for SharePoint's list event receivers (Microsoft.SharePoint.SPItemEventReceiver and its registrations).
// A receiver registered on a list is found by its class name in the assembly of its simple name and
// called at once; a cancelled "-ing" event becomes an SPException with the receiver's message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint
{
    public enum SPEventReceiverType
    {
        InvalidReceiver = -1, ItemAdding = 1, ItemUpdating = 2, ItemDeleting = 3, ItemCheckingIn = 4, ItemCheckingOut = 5,
        ItemAdded = 10001, ItemUpdated = 10002, ItemDeleted = 10003, ItemCheckedIn = 10004, ItemCheckedOut = 10005
    }

    public enum SPEventReceiverStatus { Continue, CancelNoError, CancelWithError, CancelWithRedirectUrl }

    public class SPEventReceiverBase
    {
        [ThreadStatic] private static bool _Disabled;

        protected bool EventFiringEnabled { get { return !_Disabled; } set { _Disabled = !value; } }
        protected void DisableEventFiring() { _Disabled = true; }
        protected void EnableEventFiring() { _Disabled = false; }

        internal static bool Enabled { get { return !_Disabled; } }
    }

    public class SPItemEventReceiver : SPEventReceiverBase
    {
        public virtual void ItemAdding(SPItemEventProperties properties) { }
        public virtual void ItemAdded(SPItemEventProperties properties) { }
        public virtual void ItemUpdating(SPItemEventProperties properties) { }
        public virtual void ItemUpdated(SPItemEventProperties properties) { }
        public virtual void ItemDeleting(SPItemEventProperties properties) { }
        public virtual void ItemDeleted(SPItemEventProperties properties) { }
    }

    public class SPItemEventDataCollection : IEnumerable
    {
        private readonly Hashtable _Values;
        internal SPItemEventDataCollection(Hashtable values) { _Values = values ?? new Hashtable(StringComparer.OrdinalIgnoreCase); }

        public object this[string key] { get { return _Values[key]; } set { _Values[key] = value; } }
        public void ChangedProperties() { }
        public IEnumerator GetEnumerator() { return _Values.GetEnumerator(); }
    }

    public class SPItemEventProperties : IDisposable
    {
        private readonly SPList _List;

        internal SPItemEventProperties(SPList list, SPListItem item, SPEventReceiverType type, Hashtable before, Hashtable after, string url)
        {
            _List = list;
            ListItem = item;
            EventType = type;
            BeforeProperties = new SPItemEventDataCollection(before);
            AfterProperties = new SPItemEventDataCollection(after);
            BeforeUrl = type == SPEventReceiverType.ItemAdding || type == SPEventReceiverType.ItemAdded ? null : url;
            AfterUrl = type == SPEventReceiverType.ItemDeleting || type == SPEventReceiverType.ItemDeleted ? null : url;
            ListItemId = item == null ? 0 : item.ID;
        }

        public SPEventReceiverType EventType { get; private set; }
        public SPListItem ListItem { get; private set; }
        public int ListItemId { get; private set; }
        public SPList List { get { return _List; } }
        public Guid ListId { get { return _List.ID; } }
        public string ListTitle { get { return _List.Title; } }
        public SPWeb Web { get { return _List.ParentWeb; } }
        public SPSite Site { get { return _List.ParentWeb.Site; } }
        public Guid SiteId { get { return Site.ID; } }
        public string WebUrl { get { return Web.Url; } }
        public string RelativeWebUrl { get { return Web.ServerRelativeUrl; } }
        public string UserLoginName { get { return Site.Login; } }
        public string UserDisplayName { get { return Web.CurrentUser == null ? null : Web.CurrentUser.Name; } }
        public int CurrentUserId { get { return Web.CurrentUser == null ? 0 : Web.CurrentUser.ID; } }
        public SPItemEventDataCollection BeforeProperties { get; private set; }
        public SPItemEventDataCollection AfterProperties { get; private set; }
        public string BeforeUrl { get; private set; }
        public string AfterUrl { get; private set; }
        public string ReceiverData { get; internal set; }
        public bool Cancel { get; set; }
        public string ErrorMessage { get; set; }
        public SPEventReceiverStatus Status { get; set; }

        /// <summary>Opens the event's web anew, as the user who raised the event.</summary>
        public SPWeb OpenWeb() { return new SPSite(Web.Url, Site.UserToken).OpenWeb(); }
        public void Dispose() { }
    }

    public class SPEventReceiverDefinition
    {
        private readonly List<SPEventReceiverDefinition> _Owner;
        internal SPEventReceiverDefinition(List<SPEventReceiverDefinition> owner) { _Owner = owner; Id = Guid.NewGuid(); }

        public Guid Id { get; private set; }
        public string Name { get; set; }
        public SPEventReceiverType Type { get; set; }
        public string Assembly { get; set; }
        public string Class { get; set; }
        public string Data { get; set; }
        public int SequenceNumber { get; set; }

        public void Update() { if (!_Owner.Contains(this)) _Owner.Add(this); }
        public void Delete() { _Owner.Remove(this); }
    }

    public class SPEventReceiverDefinitionCollection : IEnumerable
    {
        private readonly List<SPEventReceiverDefinition> _Receivers;
        internal SPEventReceiverDefinitionCollection(List<SPEventReceiverDefinition> receivers) { _Receivers = receivers; }

        public int Count { get { return _Receivers.Count; } }
        public SPEventReceiverDefinition this[int index] { get { return _Receivers[index]; } }
        public SPEventReceiverDefinition this[Guid eventReceiverId] { get { return _Receivers.FirstOrDefault(r => r.Id == eventReceiverId); } }

        public SPEventReceiverDefinition Add() { return new SPEventReceiverDefinition(_Receivers); }

        public void Add(SPEventReceiverType receiverType, string assembly, string className)
        {
            SPEventReceiverDefinition receiver = Add();
            receiver.Type = receiverType;
            receiver.Assembly = assembly;
            receiver.Class = className;
            receiver.Update();
        }

        public IEnumerator GetEnumerator() { return _Receivers.ToList().GetEnumerator(); }
    }

    internal static class SPEventReceivers
    {
        internal static void Fire(SPListItem item, SPEventReceiverType type, Hashtable before, Hashtable after, string url)
        {
            if (!SPEventReceiverBase.Enabled) return;
            SPList list = item.ParentList;
            foreach (SPEventReceiverDefinition definition in list.Data.Receivers.Where(r => r.Type == type).OrderBy(r => r.SequenceNumber).ToList())
            {
                SPItemEventReceiver receiver = (SPItemEventReceiver)Activator.CreateInstance(SPUtility.LoadType(definition.Class + ", " + definition.Assembly));
                bool adding = type == SPEventReceiverType.ItemAdding;
                SPItemEventProperties properties = new SPItemEventProperties(list, adding ? null : item, type, before, after, url) { ReceiverData = definition.Data };
                switch (type)
                {
                    case SPEventReceiverType.ItemAdding: receiver.ItemAdding(properties); break;
                    case SPEventReceiverType.ItemAdded: receiver.ItemAdded(properties); break;
                    case SPEventReceiverType.ItemUpdating: receiver.ItemUpdating(properties); break;
                    case SPEventReceiverType.ItemUpdated: receiver.ItemUpdated(properties); break;
                    case SPEventReceiverType.ItemDeleting: receiver.ItemDeleting(properties); break;
                    case SPEventReceiverType.ItemDeleted: receiver.ItemDeleted(properties); break;
                }
                if (properties.Cancel || properties.Status == SPEventReceiverStatus.CancelWithError)
                    throw new SPException(properties.ErrorMessage);
            }
        }
    }
}
