// Stand-in for SharePoint's lists and list items (Microsoft.SharePoint.SPList, SPListItem and their collections).
// An item handle works on its own copy of the values until Update() writes them back, raising the
// list's event receivers as it does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.SharePoint
{
    public enum SPBaseType { UnspecifiedBaseType = -1, GenericList = 0, DocumentLibrary = 1, Unused = 2, DiscussionBoard = 3, Survey = 4, Issue = 5 }

    public enum SPListTemplateType
    {
        InvalidType = -1, NoListTemplate = 0, GenericList = 100, DocumentLibrary = 101, Survey = 102, Links = 103, Announcements = 104,
        Contacts = 105, Events = 106, Tasks = 107, DiscussionBoard = 108, PictureLibrary = 109, DataSources = 110, WebTemplateCatalog = 111,
        UserInformation = 112, WebPartCatalog = 113, ListTemplateCatalog = 114, XMLForm = 115, MasterPageCatalog = 116, WebPageLibrary = 119,
        CustomGrid = 120, IssueTracking = 1100, Posts = 301, Comments = 302, Categories = 303
    }

    public enum SPFileSystemObjectType { Invalid = -1, File = 0, Folder = 1, Web = 2 }

    public class SPListCollection : IEnumerable
    {
        private readonly SPWeb _Web;
        private readonly List<SPListData> _Lists;

        internal SPListCollection(SPWeb web) : this(web, null) { }
        internal SPListCollection(SPWeb web, List<SPListData> lists) { _Web = web; _Lists = lists; }

        private List<SPListData> Lists { get { return _Lists ?? _Web.Data.Lists; } }

        public int Count { get { return Lists.Count; } }
        public SPWeb Web { get { return _Web; } }
        public SPList this[int index] { get { return new SPList(_Web, Lists[index]); } }

        public SPList this[Guid uniqueID]
        {
            get
            {
                SPListData list = Lists.FirstOrDefault(l => l.Id == uniqueID);
                if (list == null) throw new SPException("List does not exist.");
                return new SPList(_Web, list);
            }
        }

        public SPList this[string strListName]
        {
            get
            {
                SPList list = TryGetList(strListName);
                if (list == null) throw new ArgumentException("List '" + strListName + "' does not exist at site with URL '" + _Web.Url + "'.");
                return list;
            }
        }

        public SPList TryGetList(string listTitle)
        {
            SPListData list = Lists.FirstOrDefault(l => string.Equals(l.Title, listTitle, StringComparison.OrdinalIgnoreCase));
            return list == null ? null : new SPList(_Web, list);
        }

        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            return Add(title, description, null, null, (int)templateType, null);
        }

        public Guid Add(string title, string description, string url, string strFeatureId, int templateType, string docTemplateType)
        {
            return SPListTemplates.Create(_Web, title, description, url, templateType).ID;
        }

        public void Delete(Guid uniqueID) { this[uniqueID].Delete(); }

        public IEnumerator GetEnumerator() { return Lists.ToList().Select(l => new SPList(_Web, l)).GetEnumerator(); }
    }

    public class SPList : SPSecurableObject
    {
        internal readonly SPWeb WebHandle;
        internal readonly SPListData Data;

        internal SPList(SPWeb web, SPListData data) { WebHandle = web; Data = data; }

        internal override SPSecurableData Security { get { return Data.Security; } }
        internal override SPSecurableObject SecurityParent { get { return WebHandle; } }
        internal override SPWeb SecurityWeb { get { return WebHandle; } }

        public Guid ID { get { return Data.Id; } }
        public string Title { get { return Data.Title; } set { Data.Title = value; } }
        public string Description { get { return Data.Description; } set { Data.Description = value; } }
        public SPWeb ParentWeb { get { return WebHandle; } }
        public string ParentWebUrl { get { return WebHandle.ServerRelativeUrl; } }
        public SPBaseType BaseType { get { return Data.BaseType; } }
        public SPListTemplateType BaseTemplate { get { return (SPListTemplateType)Data.BaseTemplate; } }
        public bool Hidden { get { return Data.Hidden; } set { Data.Hidden = value; } }
        public bool OnQuickLaunch { get { return Data.OnQuickLaunch; } set { Data.OnQuickLaunch = value; } }
        public bool NoCrawl { get { return Data.NoCrawl; } set { Data.NoCrawl = value; } }
        public bool EnableAttachments { get { return Data.EnableAttachments; } set { Data.EnableAttachments = value; } }
        public bool ContentTypesEnabled { get { return Data.ContentTypesEnabled; } set { Data.ContentTypesEnabled = value; } }
        public int ItemCount { get { return Data.Items.Count; } }
        public SPFolder RootFolder { get { return new SPFolder(WebHandle, Data.RootUrl); } }
        public SPFieldCollection Fields { get { return new SPFieldCollection(Data.Fields, WebHandle, this); } }
        public SPViewCollection Views { get { return new SPViewCollection(this); } }
        public SPView DefaultView { get { return Views.Bind(Data.Views.FirstOrDefault(v => v.DefaultView) ?? Data.Views.FirstOrDefault()); } }
        public string DefaultViewUrl { get { return DefaultView == null ? null : DefaultView.ServerRelativeUrl; } }
        public SPContentTypeCollection ContentTypes { get { return new SPContentTypeCollection(Data.ContentTypes, WebHandle, this); } }
        public SPEventReceiverDefinitionCollection EventReceivers { get { return new SPEventReceiverDefinitionCollection(Data.Receivers); } }

        /// <summary>The items and files in every folder, without the folders.</summary>
        public SPListItemCollection Items { get { return new SPListItemCollection(this, Data.Items.Where(i => i.Type != SPFileSystemObjectType.Folder)); } }
        public SPListItemCollection Folders { get { return new SPListItemCollection(this, Data.Items.Where(i => i.Type == SPFileSystemObjectType.Folder)); } }

        public SPListItem GetItemById(int id)
        {
            SPItemData item = Data.Items.FirstOrDefault(i => i.Id == id);
            if (item == null) throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return new SPListItem(this, item);
        }

        public SPListItem GetItemByUniqueId(Guid uniqueId) { return new SPListItem(this, Data.Items.First(i => i.UniqueId == uniqueId)); }

        public SPListItemCollection GetItems(SPQuery query) { return new SPListItemCollection(this, Caml.Run(this, query)); }

        public SPListItemCollection GetItems(SPView view)
        {
            return GetItems(new SPQuery { Query = view.Query, ViewAttributes = view.Scope == SPViewScope.Default ? "" : "Scope=\"" + view.Scope + "\"" });
        }

        public SPListItem AddItem() { return Items.Add(); }

        public void Update() { }

        public void Delete()
        {
            WebHandle.Data.Lists.Remove(Data);
            foreach (string url in WebHandle.Data.Files.Keys.Where(u => SPSite.IsUnder(u, Data.RootUrl)).ToList()) WebHandle.Data.Files.Remove(url);
            foreach (string url in WebHandle.Data.Folders.Keys.Where(u => SPSite.IsUnder(u, Data.RootUrl)).ToList()) WebHandle.Data.Folders.Remove(url);
        }

        public override string ToString() { return Title; }
    }

    public class SPDocumentLibrary : SPList
    {
        internal SPDocumentLibrary(SPWeb web, SPListData data) : base(web, data) { }
    }

    public class SPListItemCollection : IEnumerable
    {
        private readonly SPList _List;
        private readonly List<SPItemData> _Items;

        internal SPListItemCollection(SPList list, IEnumerable<SPItemData> items) { _List = list; _Items = items.ToList(); }

        public int Count { get { return _Items.Count; } }
        public SPList List { get { return _List; } }
        public SPListItem this[int index] { get { return new SPListItem(_List, _Items[index]); } }

        public SPListItem GetItemById(int id) { return _List.GetItemById(id); }

        /// <summary>A new item in the list's root folder, saved by its Update().</summary>
        public SPListItem Add() { return new SPListItem(_List, _List.Data.RootUrl, SPFileSystemObjectType.File); }

        public SPListItem Add(string folderUrl, SPFileSystemObjectType underlyingObjectType, string leafName)
        {
            string folder = string.IsNullOrEmpty(folderUrl) ? _List.Data.RootUrl : _List.ParentWeb.ToWebRelative(folderUrl);
            SPListItem item = new SPListItem(_List, folder, underlyingObjectType);
            if (leafName != null) item.LeafName = leafName;
            return item;
        }

        public void Delete(int index) { this[index].Delete(); }

        public System.Data.DataTable GetDataTable()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            foreach (SPField field in _List.Fields) table.Columns.Add(field.InternalName);
            foreach (SPListItem item in this)
                table.Rows.Add(_List.Fields.Cast<SPField>().Select(f => item[f.InternalName]).ToArray());
            return table;
        }

        public IEnumerator GetEnumerator() { return _Items.Select(i => new SPListItem(_List, i)).ToList().GetEnumerator(); }
    }

    public abstract class SPItem
    {
        public abstract object this[string fieldName] { get; set; }
        public abstract int ID { get; }
        public abstract SPFieldCollection Fields { get; }
        public abstract void Update();
    }

    public class SPListItem : SPItem
    {
        private static readonly string[] Computed = { "ID", "FileLeafRef", "FileRef", "FileDirRef", "FSObjType", "File_x0020_Size", "EncodedAbsUrl", "ContentType", "LinkFilename", "LinkTitle", "ServerUrl", "UniqueId", "_UIVersionString", "Last_x0020_Modified", "Created_x0020_Date", "vti_filesize" };
        private readonly SPList _List;
        private SPItemData _Data;
        private readonly Hashtable _Values;
        private readonly string _Folder;
        private readonly SPFileSystemObjectType _Type;
        internal string LeafName;

        internal SPListItem(SPList list, SPItemData data)
        {
            _List = list;
            _Data = data;
            _Values = new Hashtable(data.Values, StringComparer.OrdinalIgnoreCase);
            _Type = data.Type;
        }

        internal SPListItem(SPList list, string folderUrl, SPFileSystemObjectType type)
        {
            _List = list;
            _Folder = folderUrl;
            _Type = type;
            _Values = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (SPField field in list.Data.Fields.Fields)
                if (!string.IsNullOrEmpty(field.DefaultValue)) _Values[field.InternalName] = field.DefaultValue;
            SPContentType first = list.Data.ContentTypes.FirstOrDefault(c => type == SPFileSystemObjectType.Folder ? c.Id.IsChildOf(SPBuiltInContentTypeId.Folder) : !c.Id.IsChildOf(SPBuiltInContentTypeId.Folder));
            if (first != null) _Values["ContentTypeId"] = first.Id.ToString();
        }

        internal SPItemData Data { get { return _Data; } }
        internal Hashtable Values { get { return _Values; } }

        public override int ID { get { return _Data == null ? 0 : _Data.Id; } }
        public Guid UniqueId { get { return _Data == null ? Guid.Empty : _Data.UniqueId; } }
        public SPList ParentList { get { return _List; } }
        public SPListItemCollection ListItems { get { return _List.Items; } }
        public SPWeb Web { get { return _List.ParentWeb; } }
        public override SPFieldCollection Fields { get { return _List.Fields; } }
        public SPFileSystemObjectType FileSystemObjectType { get { return _Type; } }
        public string Title { get { return this["Title"] as string; } }
        public string Name { get { return _Data == null ? LeafName : _Data.Url.Split('/').Last(); } }
        public string DisplayName { get { return Title ?? Name; } }
        public string Url { get { return _Data == null ? null : _Data.Url; } }
        public SPFile File { get { return _Data == null || _Data.File == null ? null : new SPFile(Web, _Data.File.Url); } }
        public SPFolder Folder { get { return _Type == SPFileSystemObjectType.Folder && _Data != null ? new SPFolder(Web, _Data.Url) : null; } }
        public Hashtable Properties { get { return _Data != null && _Data.File != null ? _Data.File.Properties : new Hashtable(); } }

        public SPContentType ContentType
        {
            get
            {
                string id = _Values["ContentTypeId"] as string;
                return id == null ? null : _List.Data.ContentTypes.FirstOrDefault(c => c.Id.ToString() == id);
            }
        }

        public object this[Guid fieldId]
        {
            get { return this[Fields[fieldId].InternalName]; }
            set { this[Fields[fieldId].InternalName] = value; }
        }

        public object this[int index]
        {
            get { return this[Fields[index].InternalName]; }
            set { this[Fields[index].InternalName] = value; }
        }

        public override object this[string fieldName]
        {
            get
            {
                string name = ResolveName(fieldName);
                if (Computed.Contains(name, StringComparer.OrdinalIgnoreCase)) return ComputedValue(name);
                return _Values[name];
            }
            set
            {
                string name = ResolveName(fieldName);
                SPField field = _List.Fields.TryFind(name);
                bool text = value != null && field != null && (field.Type == SPFieldType.Text || field.Type == SPFieldType.Note || field.Type == SPFieldType.Choice);
                _Values[name] = text ? value.ToString() : value;
            }
        }

        private string ResolveName(string fieldName)
        {
            if (Computed.Contains(fieldName, StringComparer.OrdinalIgnoreCase) || _Values.ContainsKey(fieldName)) return fieldName;
            SPField field = _List.Fields.TryFind(fieldName);
            if (field == null) throw new ArgumentException("Value does not fall within the expected range.");
            return field.InternalName;
        }

        private object ComputedValue(string name)
        {
            if (_Data == null) return name == "ID" ? (object)0 : null;
            string url = _Data.Url;
            string serverRelative = Web.ToServerRelative(url);
            switch (name.ToLowerInvariant())
            {
                case "id": return _Data.Id;
                case "uniqueid": return _Data.UniqueId;
                case "fileleafref":
                case "linkfilename": return _Data.File == null && _Type != SPFileSystemObjectType.Folder ? _Data.Id + "_.000" : url.Split('/').Last();
                case "linktitle": return Title;
                case "fileref":
                case "serverurl": return serverRelative;
                case "filedirref": return serverRelative.Substring(0, serverRelative.LastIndexOf('/'));
                case "fsobjtype": return ((int)_Type).ToString();
                case "file_x0020_size":
                case "vti_filesize": return _Data.File == null ? null : _Data.File.Content.Length.ToString();
                case "encodedabsurl": return new Uri(new Uri(Web.Url), Uri.EscapeUriString(serverRelative)).AbsoluteUri;
                case "contenttype": return ContentType == null ? null : ContentType.Name;
                case "_uiversionstring": return "1.0";
                case "last_x0020_modified": return _Values["Modified"];
                case "created_x0020_date": return _Values["Created"];
            }
            return null;
        }

        private string NewUrl()
        {
            string leaf = LeafName;
            if (string.IsNullOrEmpty(leaf))
                leaf = _Type == SPFileSystemObjectType.Folder ? (this["Title"] as string) : (_List.Data.NextId + "_.000");
            return (_Folder + "/" + leaf).Trim('/');
        }

        /// <summary>Saves the item: raises ItemAdding or ItemUpdating, writes the values, then ItemAdded or ItemUpdated.</summary>
        public override void Update() { Save(true); }
        public void SystemUpdate() { Save(false); }
        public void SystemUpdate(bool incrementListItemVersion) { Save(false); }
        public void UpdateOverwriteVersion() { Save(false); }

        internal void Save(bool stamp)
        {
            SPUser actor = Web.CurrentUser;
            string actorValue = actor == null ? null : actor.ID + ";#" + actor.Name;
            if (_Data == null)
            {
                string url = NewUrl();
                Hashtable after = new Hashtable(_Values, StringComparer.OrdinalIgnoreCase);
                if (PendingContent != null) after["vti_filesize"] = PendingContent.Length.ToString();
                SPEventReceivers.Fire(this, SPEventReceiverType.ItemAdding, null, after, url);
                SPItemData data = new SPItemData { List = _List.Data, Type = _Type, Url = url };
                lock (_List.Data)
                {
                    data.Id = _List.Data.NextId++;
                    if (string.IsNullOrEmpty(LeafName) && _Type == SPFileSystemObjectType.File && PendingContent == null) data.Url = (_Folder + "/" + data.Id + "_.000").Trim('/');
                    _List.Data.Items.Add(data);
                }
                _Values["Created"] = _Values["Modified"] = DateTime.Now;
                _Values["Author"] = _Values["Editor"] = actorValue;
                foreach (DictionaryEntry value in _Values) data.Values[value.Key] = value.Value;
                if (_Type == SPFileSystemObjectType.Folder)
                    Web.Data.Folders[data.Url] = new SPFolderData { Url = data.Url, List = _List.Data, Item = data };
                if (PendingContent != null)
                {
                    data.File = new SPFileData { Url = data.Url, Content = PendingContent, List = _List.Data, Item = data };
                    Web.Data.Files[data.Url] = data.File;
                }
                _Data = data;
                SPEventReceivers.Fire(new SPListItem(_List, data), SPEventReceiverType.ItemAdded, null, after, url);
            }
            else
            {
                Hashtable before = new Hashtable(_Data.Values, StringComparer.OrdinalIgnoreCase);
                Hashtable after = new Hashtable(_Values, StringComparer.OrdinalIgnoreCase);
                if (_Data.File != null)
                {
                    before["vti_filesize"] = _Data.File.Content.Length.ToString();
                    after["vti_filesize"] = (PendingContent ?? _Data.File.Content).Length.ToString();
                }
                SPEventReceivers.Fire(this, SPEventReceiverType.ItemUpdating, before, after, _Data.Url);
                if (stamp)
                {
                    _Values["Modified"] = DateTime.Now;
                    _Values["Editor"] = actorValue;
                }
                _Data.Values.Clear();
                foreach (DictionaryEntry value in _Values) _Data.Values[value.Key] = value.Value;
                if (PendingContent != null)
                {
                    _Data.File.Content = PendingContent;
                    _Data.File.Modified = DateTime.Now;
                }
                SPEventReceivers.Fire(new SPListItem(_List, _Data), SPEventReceiverType.ItemUpdated, before, after, _Data.Url);
            }
            PendingContent = null;
        }

        internal byte[] PendingContent;

        /// <summary>Deletes the item (and a folder's contents): ItemDeleting, then ItemDeleted.</summary>
        public void Delete()
        {
            Hashtable before = new Hashtable(_Data.Values, StringComparer.OrdinalIgnoreCase);
            SPEventReceivers.Fire(this, SPEventReceiverType.ItemDeleting, before, null, _Data.Url);
            SPListData list = _List.Data;
            foreach (SPItemData item in list.Items.Where(i => i == _Data || SPSite.IsUnder(i.Url, _Data.Url + "/")).ToList())
            {
                list.Items.Remove(item);
                Web.Data.Files.Remove(item.Url);
                Web.Data.Folders.Remove(item.Url);
            }
            foreach (string url in Web.Data.Folders.Keys.Where(u => u.StartsWith(_Data.Url + "/", StringComparison.OrdinalIgnoreCase)).ToList()) Web.Data.Folders.Remove(url);
            SPEventReceivers.Fire(this, SPEventReceiverType.ItemDeleted, before, null, _Data.Url);
        }

        public Guid Recycle() { Delete(); return Guid.NewGuid(); }

        public override string ToString() { return DisplayName; }
    }

    public class SPQuery
    {
        public SPQuery() { }
        public SPQuery(SPView view) { Query = view.Query; }

        public string Query { get; set; }
        public string ViewFields { get; set; }
        public string ViewAttributes { get; set; }
        public uint RowLimit { get; set; }
        public SPFolder Folder { get; set; }
        public bool ViewFieldsOnly { get; set; }
        public bool IncludeMandatoryColumns { get; set; }
    }
}
