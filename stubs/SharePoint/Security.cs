// Stand-in for SharePoint's users, groups and permissions (Microsoft.SharePoint.SPUser, SPGroup, SPRoleAssignment, SPBasePermissions).
// Site collection administrators and the system account hold every right; others hold what the role
// assignments on the object (or the nearest parent with its own) give them, their groups, or
// "NT AUTHORITY\authenticated users".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    [Flags]
    public enum SPBasePermissions : ulong
    {
        EmptyMask = 0, ViewListItems = 0x1, AddListItems = 0x2, EditListItems = 0x4, DeleteListItems = 0x8, ApproveItems = 0x10,
        OpenItems = 0x20, ViewVersions = 0x40, DeleteVersions = 0x80, CancelCheckout = 0x100, ManagePersonalViews = 0x200,
        ManageLists = 0x800, ViewFormPages = 0x1000, Open = 0x10000, ViewPages = 0x20000, AddAndCustomizePages = 0x40000,
        ApplyThemeAndBorder = 0x80000, ApplyStyleSheets = 0x100000, ViewUsageData = 0x200000, CreateSSCSite = 0x400000,
        ManageSubwebs = 0x800000, CreateGroups = 0x1000000, ManagePermissions = 0x2000000, BrowseDirectories = 0x4000000,
        BrowseUserInfo = 0x8000000, AddDelPrivateWebParts = 0x10000000, UpdatePersonalWebParts = 0x20000000, ManageWeb = 0x40000000,
        UseClientIntegration = 0x1000000000, UseRemoteAPIs = 0x2000000000, ManageAlerts = 0x4000000000, CreateAlerts = 0x8000000000,
        EditMyUserInfo = 0x10000000000, EnumeratePermissions = 0x4000000000000000, FullMask = 0x7FFFFFFFFFFFFFFF
    }

    public enum SPRoleType { None, Guest, Reader, Contributor, WebDesigner, Administrator, Editor }

    public abstract class SPPrincipal
    {
        public int ID { get; internal set; }
        public string Name { get; set; }
        public string LoginName { get; internal set; }
        public void Update() { }
    }

    public class SPUser : SPPrincipal
    {
        internal readonly SPSiteData Site;
        internal SPUser(SPSiteData site, int id, string login) { Site = site; ID = id; LoginName = login; Name = login; }

        public string Email { get; set; }
        public string Notes { get; set; }
        public bool IsSiteAdmin { get; set; }
        public bool IsSiteAuditor { get; set; }
        public SPUserToken UserToken { get { return new SPUserToken(LoginName); } }
        public SPGroupCollection Groups { get { return new SPGroupCollection(Site.Groups.Where(g => g.Members.Contains(this)).ToList()); } }
        public override string ToString() { return LoginName; }
    }

    public class SPGroup : SPPrincipal
    {
        internal readonly List<SPUser> Members = new List<SPUser>();
        internal SPGroup(int id, string name, SPPrincipal owner, string description) { ID = id; Name = LoginName = name; Owner = owner; Description = description; }

        public SPPrincipal Owner { get; set; }
        public string Description { get; set; }
        public SPUserCollection Users { get { return new SPUserCollection(null, Members); } }

        /// <summary>True when the user the code runs as belongs to the group.</summary>
        public bool ContainsCurrentUser
        {
            get { string login = SPSecurity.AmbientLogin; return login != null && Members.Any(u => string.Equals(u.LoginName, login, StringComparison.OrdinalIgnoreCase)); }
        }

        public void AddUser(SPUser user) { if (!Members.Contains(user)) Members.Add(user); }
        public void RemoveUser(SPUser user) { Members.Remove(user); }
    }

    public class SPUserCollection : IEnumerable
    {
        private readonly SPWeb _Web;
        private readonly List<SPUser> _Users;
        internal SPUserCollection(SPWeb web, List<SPUser> users) { _Web = web; _Users = users; }

        public int Count { get { return _Users.Count; } }
        public SPUser this[int index] { get { return _Users[index]; } }

        public SPUser this[string loginName]
        {
            get
            {
                SPUser user = _Users.FirstOrDefault(u => string.Equals(u.LoginName, loginName, StringComparison.OrdinalIgnoreCase));
                if (user == null) throw new SPException("User cannot be found.");
                return user;
            }
        }

        public SPUser GetByID(int id) { return _Users.First(u => u.ID == id); }
        public void Add(string loginName, string email, string name, string notes)
        {
            SPUser user = _Web.EnsureUser(loginName);
            user.Email = email;
            user.Name = name;
            user.Notes = notes;
        }
        public IEnumerator GetEnumerator() { return _Users.ToList().GetEnumerator(); }
    }

    public class SPGroupCollection : IEnumerable
    {
        private readonly SPWeb _Web;
        private readonly List<SPGroup> _Groups;
        internal SPGroupCollection(SPWeb web) { _Web = web; _Groups = web.SiteHandle.Data.Groups; }
        internal SPGroupCollection(List<SPGroup> groups) { _Groups = groups; }

        public int Count { get { return _Groups.Count; } }
        public SPGroup this[int index] { get { return _Groups[index]; } }

        public SPGroup this[string name]
        {
            get
            {
                SPGroup group = _Groups.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
                if (group == null) throw new SPException("Group cannot be found.");
                return group;
            }
        }

        public SPGroup GetByID(int id) { return _Groups.First(g => g.ID == id); }

        public void Add(string name, SPPrincipal owner, SPUser defaultUser, string description)
        {
            SPGroup group = new SPGroup(1000 + _Groups.Count, name, owner, description);
            if (defaultUser != null) group.AddUser(defaultUser);
            _Groups.Add(group);
        }

        public IEnumerator GetEnumerator() { return _Groups.ToList().GetEnumerator(); }
    }


    public class SPRoleDefinition
    {
        internal SPRoleDefinition(string name, SPRoleType type, SPBasePermissions mask) { Name = name; Type = type; BasePermissions = mask; }
        public string Name { get; private set; }
        public SPRoleType Type { get; private set; }
        public SPBasePermissions BasePermissions { get; private set; }
    }

    public class SPRoleDefinitionCollection : IEnumerable
    {
        private const SPBasePermissions Read = SPBasePermissions.ViewListItems | SPBasePermissions.OpenItems | SPBasePermissions.ViewVersions
            | SPBasePermissions.ViewFormPages | SPBasePermissions.Open | SPBasePermissions.ViewPages | SPBasePermissions.BrowseUserInfo
            | SPBasePermissions.UseClientIntegration | SPBasePermissions.UseRemoteAPIs | SPBasePermissions.CreateAlerts;
        private const SPBasePermissions Contribute = Read | SPBasePermissions.AddListItems | SPBasePermissions.EditListItems
            | SPBasePermissions.DeleteListItems | SPBasePermissions.DeleteVersions | SPBasePermissions.ManagePersonalViews
            | SPBasePermissions.AddDelPrivateWebParts | SPBasePermissions.UpdatePersonalWebParts | SPBasePermissions.BrowseDirectories
            | SPBasePermissions.EditMyUserInfo;

        private static readonly List<SPRoleDefinition> All = new List<SPRoleDefinition>
        {
            new SPRoleDefinition("Full Control", SPRoleType.Administrator, SPBasePermissions.FullMask),
            new SPRoleDefinition("Design", SPRoleType.WebDesigner, Contribute | SPBasePermissions.ManageLists | SPBasePermissions.AddAndCustomizePages | SPBasePermissions.ApproveItems),
            new SPRoleDefinition("Contribute", SPRoleType.Contributor, Contribute),
            new SPRoleDefinition("Read", SPRoleType.Reader, Read)
        };

        public SPRoleDefinition GetByType(SPRoleType roleType) { return All.First(r => r.Type == roleType); }
        public SPRoleDefinition this[string name] { get { return All.First(r => r.Name == name); } }
        public IEnumerator GetEnumerator() { return All.GetEnumerator(); }
    }

    public class SPRoleDefinitionBindingCollection : List<SPRoleDefinition> { }

    public class SPRoleAssignment
    {
        public SPRoleAssignment(SPPrincipal principal)
        {
            Member = principal;
            RoleDefinitionBindings = new SPRoleDefinitionBindingCollection();
        }

        public SPPrincipal Member { get; private set; }
        public SPRoleDefinitionBindingCollection RoleDefinitionBindings { get; private set; }
        public void Update() { }
    }

    public class SPRoleAssignmentCollection : IEnumerable
    {
        private readonly SPSecurableObject _Owner;
        internal SPRoleAssignmentCollection(SPSecurableObject owner) { _Owner = owner; }

        private List<SPRoleAssignment> Assignments { get { return _Owner.Effective.Security.Assignments; } }

        public int Count { get { return Assignments.Count; } }
        public SPRoleAssignment this[int index] { get { return Assignments[index]; } }

        public void Add(SPRoleAssignment roleAssignment)
        {
            if (!_Owner.Security.Unique) throw new SPException("This operation is not allowed on an object that inherits permissions.");
            _Owner.Security.Assignments.Add(roleAssignment);
        }

        public void Remove(SPPrincipal principal) { _Owner.Security.Assignments.RemoveAll(a => a.Member == principal); }

        public IEnumerator GetEnumerator() { return Assignments.ToList().GetEnumerator(); }
    }

    public abstract class SPSecurableObject
    {
        internal const string AuthenticatedUsers = "NT AUTHORITY\\authenticated users";

        internal abstract SPSecurableData Security { get; }
        internal abstract SPSecurableObject SecurityParent { get; }
        internal abstract SPWeb SecurityWeb { get; }

        /// <summary>The object whose role assignments apply: this one, or the nearest parent with its own.</summary>
        internal SPSecurableObject Effective
        {
            get { SPSecurableObject o = this; while (!o.Security.Unique && o.SecurityParent != null) o = o.SecurityParent; return o; }
        }

        public bool HasUniqueRoleAssignments { get { return Security.Unique; } }
        public SPRoleAssignmentCollection RoleAssignments { get { return new SPRoleAssignmentCollection(this); } }

        public void BreakRoleInheritance(bool copyRoleAssignments)
        {
            if (Security.Unique) return;
            List<SPRoleAssignment> inherited = Effective.Security.Assignments.ToList();
            Security.Unique = true;
            Security.Assignments.Clear();
            if (copyRoleAssignments) Security.Assignments.AddRange(inherited);
        }

        public void ResetRoleInheritance() { Security.Unique = false; Security.Assignments.Clear(); }

        internal bool HasPermissions(string login, SPBasePermissions mask)
        {
            return (Permissions(login) & mask) == mask;
        }

        internal SPBasePermissions Permissions(string login)
        {
            SPWeb web = SecurityWeb;
            if (login == null)
                return web.AllowAnonymousAccess ? SPBasePermissions.ViewListItems | SPBasePermissions.OpenItems | SPBasePermissions.ViewPages | SPBasePermissions.Open | SPBasePermissions.ViewFormPages : SPBasePermissions.EmptyMask;
            if (string.Equals(login, SPSecurity.SystemLogin, StringComparison.OrdinalIgnoreCase)) return SPBasePermissions.FullMask;
            SPUser user = web.EnsureUser(login);
            if (user.IsSiteAdmin) return SPBasePermissions.FullMask;
            SPBasePermissions result = SPBasePermissions.EmptyMask;
            foreach (SPRoleAssignment assignment in Effective.Security.Assignments)
            {
                SPGroup group = assignment.Member as SPGroup;
                bool applies = assignment.Member == user || string.Equals(assignment.Member.LoginName, login, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(assignment.Member.LoginName, AuthenticatedUsers, StringComparison.OrdinalIgnoreCase)
                    || group != null && group.Members.Contains(user);
                if (applies) foreach (SPRoleDefinition role in assignment.RoleDefinitionBindings) result |= role.BasePermissions;
            }
            return result;
        }

        public bool DoesUserHavePermissions(SPBasePermissions permissionMask)
        {
            return HasPermissions(SecurityWeb.SiteHandle.Login, permissionMask);
        }

        public SPBasePermissions EffectiveBasePermissions { get { return Permissions(SecurityWeb.SiteHandle.Login); } }
    }
}
