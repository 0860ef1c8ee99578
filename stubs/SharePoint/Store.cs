// Stand-in for SharePoint's content database: the in-memory records that SPSite, SPWeb, SPList,
// SPListItem, SPFolder and SPFile objects open. Each of those objects is a handle over a record,
// opened as one user; the records are shared by every handle in the process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;

namespace Microsoft.SharePoint
{
    internal sealed class SPSiteData
    {
        public Guid Id = Guid.NewGuid();
        public string Url;
        public SPWebApplication WebApplication;
        public readonly List<SPWebData> Webs = new List<SPWebData>();
        public readonly List<SPUser> Users = new List<SPUser>();
        public readonly List<SPGroup> Groups = new List<SPGroup>();
        public readonly List<SPFeature> Features = new List<SPFeature>();
        public SPWebData RootWeb { get { return Webs[0]; } }
    }

    internal sealed class SPWebData
    {
        public Guid Id = Guid.NewGuid();
        public SPSiteData Site;
        public SPWebData Parent;
        public string RelativeUrl = "";
        public string Title, Description, WebTemplate = "STS";
        public int WebTemplateId = 1, Configuration;
        public uint Language = 1033;
        public bool AllowAnonymousAccess;
        public readonly SPPropertyBag Properties = new SPPropertyBag();
        public readonly Hashtable AllProperties = new Hashtable();
        public readonly List<SPListData> Lists = new List<SPListData>();
        public readonly Dictionary<string, SPFolderData> Folders = new Dictionary<string, SPFolderData>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, SPFileData> Files = new Dictionary<string, SPFileData>(StringComparer.OrdinalIgnoreCase);
        public readonly SPFieldCollectionData Fields = new SPFieldCollectionData();
        public readonly List<SPContentType> ContentTypes = new List<SPContentType>();
        public readonly List<SPFeature> Features = new List<SPFeature>();
        public readonly SPSecurableData Security = new SPSecurableData();
        public readonly SPNavigationNodeCollection QuickLaunch = new SPNavigationNodeCollection();
        public readonly SPNavigationNodeCollection TopNavigationBar = new SPNavigationNodeCollection();
        public string WelcomePage = "default.aspx";
    }

    internal sealed class SPSecurableData
    {
        public bool Unique;
        public readonly List<SPRoleAssignment> Assignments = new List<SPRoleAssignment>();
    }

    internal sealed class SPFieldCollectionData
    {
        public readonly List<SPField> Fields = new List<SPField>();
    }

    internal sealed class SPListData
    {
        public Guid Id = Guid.NewGuid();
        public SPWebData Web;
        public string Title, Description = "", RootUrl;
        public int BaseTemplate;
        public SPBaseType BaseType;
        public bool Hidden, OnQuickLaunch, NoCrawl, ContentTypesEnabled, EnableAttachments = true;
        public int NextId = 1;
        public readonly List<SPItemData> Items = new List<SPItemData>();
        public readonly SPFieldCollectionData Fields = new SPFieldCollectionData();
        public readonly List<SPView> Views = new List<SPView>();
        public readonly List<SPContentType> ContentTypes = new List<SPContentType>();
        public readonly List<SPEventReceiverDefinition> Receivers = new List<SPEventReceiverDefinition>();
        public readonly SPSecurableData Security = new SPSecurableData();
    }

    internal sealed class SPItemData
    {
        public int Id;
        public Guid UniqueId = Guid.NewGuid();
        public SPListData List;
        public SPFileSystemObjectType Type = SPFileSystemObjectType.File;
        public string Url;
        public readonly Hashtable Values = new Hashtable(StringComparer.OrdinalIgnoreCase);
        public SPFileData File;
    }

    internal sealed class SPFolderData
    {
        public string Url;
        public SPListData List;
        public SPItemData Item;
        public readonly Hashtable Properties = new Hashtable();
        public string WelcomePage;
    }

    internal sealed class SPFileData
    {
        public string Url;
        public byte[] Content;
        public string SetupPath;
        public SPListData List;
        public SPItemData Item;
        public DateTime Created = DateTime.Now, Modified = DateTime.Now;
        public readonly Hashtable Properties = new Hashtable();
        public readonly List<SPWebPartData> WebParts = new List<SPWebPartData>();
    }

    internal sealed class SPWebPartData
    {
        public string Id, ZoneId;
        public int ZoneIndex;
        public Type Type;
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();
    }

    public class SPPropertyBag : StringDictionary
    {
        public void Update()
        {
            foreach (string key in new ArrayList(Keys))
                if (this[key] == null) Remove(key);
        }
    }
}
