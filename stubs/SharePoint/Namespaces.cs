// Stand-in for SharePoint namespaces that the parts import without calling a member of them
// (Microsoft.SharePoint.Security, Microsoft.SharePoint.Workflow): one type each, so that the namespace exists.
using System;
using System.Security.Permissions;

namespace Microsoft.SharePoint.Security
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class SharePointPermissionAttribute : Attribute
    {
        public SharePointPermissionAttribute(SecurityAction action) { Action = action; }
        public SecurityAction Action { get; private set; }
        public bool ObjectModel { get; set; }
    }
}

namespace Microsoft.SharePoint.Workflow
{
    public enum SPWorkflowState { None = 0, Locked = 1, Running = 2, Completed = 4, Cancelled = 8, Expiring = 16, Expired = 32, Faulting = 64, Faulted = 128, Suspended = 256, Orphaned = 512, HasNewEvents = 1024, NotStarted = 2048, All = 4095 }
}
