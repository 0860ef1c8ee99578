// Stand-in for SharePoint Server's user profiles (Microsoft.Office.Server.UserProfiles): the farm's
// profile store, held in memory, with each profile's properties (Manager among them) and colleagues.
// The My Site host is the site at the root of the service context's web application.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SharePoint;

namespace Microsoft.Office.Server.UserProfiles
{
    public enum ColleagueGroupType { Peer, Manager, Assistant, DirectReport }
    public enum Privacy { Public = 1, Contacts = 2, Organization = 4, Manager = 8, Private = 16 }

    public static class PropertyConstants
    {
        public const string AccountName = "AccountName";
        public const string Manager = "Manager";
        public const string PreferredName = "PreferredName";
    }

    public class UserNotFoundException : Exception
    {
        public UserNotFoundException(string message) : base(message) { }
    }

    public class UserProfileManager
    {
        internal static readonly List<UserProfile> Profiles = new List<UserProfile>();
        private readonly SPServiceContext _Context;

        public UserProfileManager(SPServiceContext serviceContext) { _Context = serviceContext; }

        public string MySiteHostUrl { get { return _Context.Site.WebApplication.AlternateUrls[0].Uri.AbsoluteUri; } }

        public bool UserExists(string accountName) { return Find(accountName) != null; }

        public UserProfile CreateUserProfile(string accountName)
        {
            lock (Profiles)
            {
                if (Find(accountName) != null) throw new InvalidOperationException("A user profile for " + accountName + " already exists.");
                UserProfile profile = new UserProfile(accountName, Profiles.Count + 1);
                Profiles.Add(profile);
                return profile;
            }
        }

        public UserProfile GetUserProfile(string accountName)
        {
            UserProfile profile = Find(accountName);
            if (profile == null) throw new UserNotFoundException("A user with the account name " + accountName + " could not be found.");
            return profile;
        }

        /// <summary>The profile of the user the service context's site is opened as.</summary>
        public UserProfile GetUserProfile(bool createIfMissing)
        {
            string login = _Context.Site.Login;
            if (login != null && createIfMissing && Find(login) == null) CreateUserProfile(login);
            return GetUserProfile(login);
        }

        internal static UserProfile Find(string accountName)
        {
            lock (Profiles) return Profiles.FirstOrDefault(p => string.Equals(p.AccountName, accountName, StringComparison.OrdinalIgnoreCase));
        }

        internal static UserProfile Find(long recordId)
        {
            lock (Profiles) return Profiles.FirstOrDefault(p => p.RecordId == recordId);
        }
    }

    public class UserProfileValueCollection
    {
        public object Value { get; set; }
    }

    public class UserProfile
    {
        private readonly Dictionary<string, UserProfileValueCollection> _Values = new Dictionary<string, UserProfileValueCollection>(StringComparer.OrdinalIgnoreCase);

        internal UserProfile(string accountName, long recordId)
        {
            ID = Guid.NewGuid();
            RecordId = recordId;
            this[PropertyConstants.AccountName].Value = accountName;
            Colleagues = new ColleagueManager(this);
        }

        public Guid ID { get; private set; }
        public long RecordId { get; private set; }
        public string AccountName { get { return (string)this[PropertyConstants.AccountName].Value; } }
        public string DisplayName { get { return this[PropertyConstants.PreferredName].Value as string ?? AccountName; } }
        public string[] MultiloginAccounts { get { return new[] { AccountName }; } }
        public ColleagueManager Colleagues { get; private set; }

        public UserProfileValueCollection this[string strPropName]
        {
            get
            {
                lock (_Values)
                {
                    UserProfileValueCollection value;
                    if (!_Values.TryGetValue(strPropName, out value)) _Values[strPropName] = value = new UserProfileValueCollection();
                    return value;
                }
            }
        }

        /// <summary>The profile of the account in the Manager property, if it has one.</summary>
        public UserProfile GetManager()
        {
            string manager = this[PropertyConstants.Manager].Value as string;
            return string.IsNullOrEmpty(manager) ? null : UserProfileManager.Find(manager);
        }

        public void Commit() { }
    }

    public class Colleague
    {
        internal Colleague(UserProfile profile, ColleagueGroupType groupType, string group, bool isInWorkGroup, Privacy privacy)
        {
            Profile = profile;
            GroupType = groupType;
            Group = group;
            IsInWorkGroup = isInWorkGroup;
            Privacy = privacy;
        }

        public UserProfile Profile { get; private set; }
        public ColleagueGroupType GroupType { get; private set; }
        public string Group { get; private set; }
        public bool IsInWorkGroup { get; private set; }
        public Privacy Privacy { get; private set; }
    }

    /// <summary>A profile's colleagues: the people it has added, in its work group (team) or not.</summary>
    public class ColleagueManager
    {
        internal readonly List<Colleague> List = new List<Colleague>();
        private readonly UserProfile _Profile;

        internal ColleagueManager(UserProfile profile) { _Profile = profile; }

        public Colleague Create(UserProfile colleagueProfile, ColleagueGroupType groupType, string group, bool isInWorkGroup, Privacy privacy)
        {
            Colleague colleague = new Colleague(colleagueProfile, groupType, group, isInWorkGroup, privacy);
            lock (List)
            {
                List.RemoveAll(c => c.Profile == colleagueProfile);
                List.Add(colleague);
            }
            return colleague;
        }

        public bool IsColleague(Guid colleagueProfileId) { lock (List) return List.Any(c => c.Profile.ID == colleagueProfileId); }

        /// <summary>One table, a row per colleague: its account (NTName) and whether it is in the work group.</summary>
        public DataSet GetDataSet()
        {
            DataTable table = new DataTable("Colleagues");
            table.Columns.Add("NTName", typeof(string));
            table.Columns.Add("LinkUserIdIsWorkgroup", typeof(bool));
            lock (List) foreach (Colleague colleague in List) table.Rows.Add(colleague.Profile.AccountName, colleague.IsInWorkGroup);
            DataSet set = new DataSet();
            set.Tables.Add(table);
            return set;
        }
    }
}
