// Stand-in for SharePoint's folders and files (Microsoft.SharePoint.SPFolder, SPFile and their collections).
// Folders and files are addressed by their URL relative to the web; in a list they are its items too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SharePoint.WebPartPages;

namespace Microsoft.SharePoint
{
    public class SPFolder
    {
        private readonly SPWeb _Web;
        private readonly string _Url;

        internal SPFolder(SPWeb web, string url) { _Web = web; _Url = url.Trim('/'); }

        internal SPFolderData Data
        {
            get
            {
                SPFolderData data;
                if (_Web.Data.Folders.TryGetValue(_Url, out data)) return data;
                if (_Url.Length == 0) return _Web.Data.Folders[""] = new SPFolderData { Url = "" };
                return null;
            }
        }

        internal SPList List
        {
            get { return Data == null || Data.List == null ? null : new SPList(_Web, Data.List); }
        }

        public bool Exists { get { return Data != null; } }
        public string Name { get { return _Url.Split('/').Last(); } }
        public string Url { get { return _Url; } }
        public string ServerRelativeUrl { get { return _Web.ToServerRelative(_Url).TrimEnd('/'); } }
        public SPWeb ParentWeb { get { return _Web; } }
        public Guid ParentListId { get { return List == null ? Guid.Empty : List.ID; } }
        public SPFolder ParentFolder { get { return _Url.Length == 0 ? null : new SPFolder(_Web, _Url.Contains("/") ? _Url.Substring(0, _Url.LastIndexOf('/')) : ""); } }
        public Hashtable Properties { get { return Data.Properties; } }
        /// <summary>The folder's item; one handle per folder object, so that values set on it are saved by its Update().</summary>
        public SPListItem Item { get { return _Item ?? (_Item = Data == null || Data.Item == null ? null : new SPListItem(List, Data.Item)); } }
        private SPListItem _Item;

        public string WelcomePage
        {
            get { return _Url.Length == 0 ? _Web.Data.WelcomePage : Data.WelcomePage; }
            set { if (_Url.Length == 0) _Web.Data.WelcomePage = value; else Data.WelcomePage = value; }
        }

        public SPFolderCollection SubFolders { get { return new SPFolderCollection(this); } }
        public SPFileCollection Files { get { return new SPFileCollection(this); } }

        /// <summary>A URL relative to this folder, or server-relative or absolute, as a URL relative to the web.</summary>
        internal string Resolve(string url)
        {
            return url.StartsWith("/") || url.StartsWith("http") ? _Web.ToWebRelative(url) : (_Url + "/" + url).Trim('/');
        }

        /// <summary>What of the URLs stands directly in this folder, in name order, opened.</summary>
        internal List<T> Children<T>(IEnumerable<string> urls, Func<string, T> open)
        {
            return urls.Where(u => IsChild(u, _Url)).OrderBy(u => u).Select(open).ToList();
        }

        internal static bool IsChild(string url, string parent)
        {
            string parentOf = url.Contains("/") ? url.Substring(0, url.LastIndexOf('/')) : "";
            return url.Length > 0 && string.Equals(parentOf, parent, StringComparison.OrdinalIgnoreCase);
        }

        public void Update() { }

        public void Delete()
        {
            if (Item != null) Item.Delete();
            else foreach (string url in _Web.Data.Folders.Keys.Where(u => SPSite.IsUnder(u, _Url)).ToList()) _Web.Data.Folders.Remove(url);
        }

        public override string ToString() { return _Url; }
    }

    public class SPFolderCollection : IEnumerable
    {
        private readonly SPFolder _Folder;
        internal SPFolderCollection(SPFolder folder) { _Folder = folder; }

        private List<SPFolder> Folders { get { return _Folder.Children(_Folder.ParentWeb.Data.Folders.Keys, u => new SPFolder(_Folder.ParentWeb, u)); } }

        public int Count { get { return Folders.Count; } }
        public SPFolder this[int index] { get { return Folders[index]; } }

        public SPFolder this[string urlOfFolder]
        {
            get
            {
                SPFolder folder = new SPFolder(_Folder.ParentWeb, _Folder.Resolve(urlOfFolder));
                if (!folder.Exists) throw new ArgumentException("Value does not fall within the expected range.");
                return folder;
            }
        }

        /// <summary>Adds a folder; in a list it is a folder item.</summary>
        public SPFolder Add(string strUrl)
        {
            string url = _Folder.Resolve(strUrl);
            SPFolder existing = new SPFolder(_Folder.ParentWeb, url);
            if (existing.Exists) return existing;
            SPList list = _Folder.List;
            if (list != null)
            {
                SPListItem item = list.Items.Add(_Folder.Url, SPFileSystemObjectType.Folder, url.Split('/').Last());
                item.Update();
            }
            else _Folder.ParentWeb.Data.Folders[url] = new SPFolderData { Url = url };
            return new SPFolder(_Folder.ParentWeb, url);
        }

        public void Delete(string strUrl) { this[strUrl].Delete(); }

        public IEnumerator GetEnumerator() { return Folders.GetEnumerator(); }
    }

    public class SPFile
    {
        private readonly SPWeb _Web;
        private readonly string _Url;

        internal SPFile(SPWeb web, string url) { _Web = web; _Url = url.Trim('/'); }

        internal SPFileData Data
        {
            get { SPFileData data; return _Web.Data.Files.TryGetValue(_Url, out data) ? data : null; }
        }

        public bool Exists { get { return Data != null; } }
        public string Name { get { return _Url.Split('/').Last(); } }
        public string Url { get { return _Url; } }
        public string ServerRelativeUrl { get { return _Web.ToServerRelative(_Url); } }
        public long Length { get { return Content.Length; } }
        public SPWeb Web { get { return _Web; } }
        public SPFolder ParentFolder { get { return new SPFolder(_Web, _Url.Contains("/") ? _Url.Substring(0, _Url.LastIndexOf('/')) : ""); } }
        public Hashtable Properties { get { return Data.Properties; } }
        public DateTime TimeCreated { get { return Data.Created; } }
        public DateTime TimeLastModified { get { return Data.Modified; } }
        public string Title { get { return Item == null ? Name : (Item.Title ?? Name); } }

        public SPListItem Item
        {
            get { return Data == null || Data.Item == null ? null : new SPListItem(new SPList(_Web, Data.List), Data.Item); }
        }

        private byte[] Content
        {
            get
            {
                SPFileData data = Data;
                if (data == null) throw new FileNotFoundException("The file " + _Url + " does not exist.");
                return data.Content ?? (data.SetupPath != null ? File.ReadAllBytes(data.SetupPath) : new byte[0]);
            }
        }

        public byte[] OpenBinary() { return (byte[])Content.Clone(); }
        public Stream OpenBinaryStream() { return new MemoryStream(Content, false); }

        /// <summary>Replaces the file's content; a list's file raises ItemUpdating and ItemUpdated.</summary>
        public void SaveBinary(byte[] file)
        {
            SPListItem item = Item;
            if (item == null)
            {
                Data.Content = file;
                Data.SetupPath = null;
                Data.Modified = DateTime.Now;
                return;
            }
            item.PendingContent = file;
            item.Update();
        }

        public void Delete()
        {
            if (Item != null) Item.Delete();
            else _Web.Data.Files.Remove(_Url);
        }

        public void Recycle() { Delete(); }

        public void CopyTo(string strNewUrl) { CopyTo(strNewUrl, false); }

        public void CopyTo(string strNewUrl, bool bOverwrite)
        {
            SPFile target = _Web.GetFile(strNewUrl);
            target.ParentFolder.Files.Add(target.Name, OpenBinary(), bOverwrite);
        }

        public SPLimitedWebPartManager GetLimitedWebPartManager(System.Web.UI.WebControls.WebParts.PersonalizationScope scope)
        {
            if (Data == null) throw new FileNotFoundException("The file " + _Url + " does not exist.");
            return new SPLimitedWebPartManager(_Web, Data);
        }

        public override string ToString() { return _Url; }
    }

    public class SPFileCollection : IEnumerable
    {
        private readonly SPFolder _Folder;
        internal SPFileCollection(SPFolder folder) { _Folder = folder; }

        private List<SPFile> Files { get { return _Folder.Children(_Folder.ParentWeb.Data.Files.Keys, u => new SPFile(_Folder.ParentWeb, u)); } }

        public int Count { get { return Files.Count; } }
        public SPFile this[int index] { get { return Files[index]; } }

        public SPFile this[string urlOfFile]
        {
            get
            {
                SPFile file = new SPFile(_Folder.ParentWeb, _Folder.Resolve(urlOfFile));
                if (!file.Exists) throw new ArgumentException("Value does not fall within the expected range.");
                return file;
            }
        }


        public SPFile Add(string urlOfFile, byte[] file) { return Add(urlOfFile, file, false); }
        public SPFile Add(string urlOfFile, Stream file, bool overwrite) { return Add(urlOfFile, ReadAll(file), overwrite); }
        public SPFile Add(string urlOfFile, Stream file) { return Add(urlOfFile, ReadAll(file), false); }

        /// <summary>Adds (or replaces) a file; in a list it raises the item events with the file's size as vti_filesize.</summary>
        public SPFile Add(string urlOfFile, byte[] file, bool overwrite)
        {
            string url = _Folder.Resolve(urlOfFile);
            SPFile existing = new SPFile(_Folder.ParentWeb, url);
            if (existing.Exists)
            {
                if (!overwrite) throw new SPException("A file with the name " + url + " already exists.");
                existing.SaveBinary(file);
                return existing;
            }
            SPList list = _Folder.List;
            if (list != null)
            {
                SPListItem item = list.Items.Add(url.Substring(0, url.LastIndexOf('/')), SPFileSystemObjectType.File, url.Split('/').Last());
                item.PendingContent = file;
                item.Update();
            }
            else _Folder.ParentWeb.Data.Files[url] = new SPFileData { Url = url, Content = file };
            return new SPFile(_Folder.ParentWeb, url);
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (MemoryStream copy = new MemoryStream()) { stream.CopyTo(copy); return copy.ToArray(); }
        }

        public void Delete(string urlOfFile) { this[urlOfFile].Delete(); }

        public IEnumerator GetEnumerator() { return Files.GetEnumerator(); }
    }
}
