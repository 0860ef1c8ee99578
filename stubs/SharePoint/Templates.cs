// Stand-in for SharePoint's list templates, site definitions and feature element provisioning:
// the fields, content types, views and form pages a list of each template starts with; the lists a
// team site or blog starts with; custom web templates from XML/webtemp*.xml with their provisioning class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint
{
    public abstract class SPWebProvisioningProvider
    {
        public abstract void Provision(SPWebProvisioningProperties props);
    }

    public sealed class SPWebProvisioningProperties
    {
        internal SPWebProvisioningProperties(SPWeb web, string data) { Web = web; Data = data; }
        public SPWeb Web { get; private set; }
        public string Data { get; private set; }
    }

    internal static class SPListTemplates
    {
        private static readonly Dictionary<int, string> ContentTypeOf = new Dictionary<int, string>
        {
            { 100, "0x01" }, { 120, "0x01" }, { 101, "0x0101" }, { 109, "0x0101" }, { 119, "0x010108" }, { 104, "0x0104" }, { 103, "0x0105" },
            { 106, "0x0102" }, { 107, "0x0108" }, { 108, "0x012002" }, { 102, "0x01" }, { 301, "0x0110" }, { 302, "0x0111" }, { 303, "0x01" }
        };

        /// <summary>The fields a list of the template has beyond SharePoint's common ones: name, type, display name.</summary>
        private static readonly Dictionary<int, string[]> ExtraFields = new Dictionary<int, string[]>
        {
            { 104, new[] { "Body|Note|Body", "Expires|DateTime|Expires" } },
            { 103, new[] { "URL|URL|URL", "Comments|Note|Notes" } },
            { 106, new[] { "Location|Text|Location", "EventDate|DateTime|Start Time", "EndDate|DateTime|End Time", "Description|Note|Description" } },
            { 107, new[] { "Priority|Choice|Priority", "Status|Choice|Status", "AssignedTo|User|Assigned To", "Body|Note|Description", "DueDate|DateTime|Due Date" } },
            { 108, new[] { "Body|Note|Body" } },
            { 119, new[] { "WikiField|Note|Wiki Content" } },
            { 301, new[] { "Body|Note|Body", "PublishedDate|DateTime|Published" } },
            { 302, new[] { "Body|Note|Body", "PostTitle|Text|Post Title" } }
        };

        private static bool IsLibrary(int template) { return template == 101 || template == 109 || template == 119; }

        internal static SPList Create(SPWeb web, string title, string description, string url, int template)
        {
            if (web.Lists.TryGetList(title) != null) throw new SPException("A list, survey, discussion board, or document library with the specified title already exists in this Web site.");
            bool library = IsLibrary(template);
            SPListData data = new SPListData
            {
                Web = web.Data, Title = title, Description = description ?? "", BaseTemplate = template, OnQuickLaunch = true,
                BaseType = library ? SPBaseType.DocumentLibrary : template == 108 ? SPBaseType.DiscussionBoard : template == 102 ? SPBaseType.Survey : SPBaseType.GenericList,
                RootUrl = string.IsNullOrEmpty(url) ? (library ? title : "Lists/" + title) : web.ToWebRelative(url)
            };
            SPList list = library ? new SPDocumentLibrary(web, data) : new SPList(web, data);
            SPFieldCollection fields = list.Fields;
            Add(fields, "ID|Counter|ID", true);
            Add(fields, "ContentType|Computed|Content Type", true);
            if (library) fields.GetFieldByInternalName(Add(fields, "FileLeafRef|File|Name", false)).Required = true;
            SPField titleField = fields.GetFieldByInternalName(Add(fields, "Title|Text|Title", false));
            titleField.Required = !library;
            string[] extra;
            if (ExtraFields.TryGetValue(template, out extra)) foreach (string field in extra) Add(fields, field, false);
            foreach (string field in new[] { "Modified|DateTime|Modified", "Created|DateTime|Created", "Author|User|Created By", "Editor|User|Modified By" })
                fields.GetFieldByInternalName(Add(fields, field, false)).ReadOnlyField = true;
            if (!library) Add(fields, "Attachments|Attachments|Attachments", false);

            string contentType;
            if (!ContentTypeOf.TryGetValue(template, out contentType)) contentType = "0x01";
            foreach (string id in new[] { contentType, "0x0120" })
            {
                SPContentType siteType = web.AvailableContentTypes[new SPContentTypeId(id)];
                if (siteType != null) list.ContentTypes.Add(siteType);
            }
            data.ContentTypesEnabled = false;

            web.Data.Lists.Add(data);
            web.Data.Folders[data.RootUrl] = new SPFolderData { Url = data.RootUrl, List = data };
            string forms = library ? data.RootUrl + "/Forms" : data.RootUrl;
            if (library) web.Data.Folders[forms] = new SPFolderData { Url = forms };
            SPView view = new SPView(data, template == 119 ? "All Pages" : library ? "All Documents" : "All Items", forms + (template == 119 ? "/AllPages.aspx" : "/AllItems.aspx")) { DefaultView = true };
            foreach (string field in library ? new[] { "DocIcon", "LinkFilename", "Modified", "Editor" } : new[] { "LinkTitle" }) view.ViewFields.Add(field);
            data.Views.Add(view);
            AddForm(web, data, view.Url, "AllItems.aspx");
            foreach (string form in new[] { "DispForm.aspx", "EditForm.aspx", "NewForm.aspx" }) AddForm(web, data, forms + "/" + form, "ListForm.aspx");
            if (library) AddForm(web, data, forms + "/Upload.aspx", "ListForm.aspx");
            return list;
        }

        private static string Add(SPFieldCollection fields, string definition, bool hidden)
        {
            string[] parts = definition.Split('|');
            SPField field = fields.CreateNewField(parts[1], parts[2]);
            field.InternalName = field.StaticName = parts[0];
            field.Hidden = hidden;
            return fields.Add(field);
        }

        /// <summary>A page of the list, served from the stand-in's page of that name.</summary>
        internal static void AddForm(SPWeb web, SPListData list, string url, string page)
        {
            web.Data.Files[url] = new SPFileData { Url = url, List = list, SetupPath = Path.Combine(SPUtility.GetGenericSetupPath("TEMPLATE\\Pages"), page) };
        }

        private static readonly string[] BuiltInContentTypes =
        {
            "0x01|Item", "0x0101|Document", "0x010108|Wiki Page", "0x0102|Event", "0x0104|Announcement", "0x0105|Link", "0x0107|Message",
            "0x0108|Task", "0x0110|Post", "0x0111|Comment", "0x0120|Folder", "0x012002|Discussion"
        };

        /// <summary>Sets up a new web: its root folder, and on a site's root web SharePoint's content types and default permissions.</summary>
        internal static void Provision(SPWeb web)
        {
            web.Data.Folders[""] = new SPFolderData { Url = "" };
            if (!web.IsRootWeb) return;
            foreach (string type in BuiltInContentTypes)
            {
                string[] parts = type.Split('|');
                web.Data.ContentTypes.Add(new SPContentType(new SPContentTypeId(parts[0]), web.ContentTypes, parts[1]));
            }
            web.Data.Security.Unique = true;
            SPRoleAssignment members = new SPRoleAssignment(web.EnsureUser(SPSecurableObject.AuthenticatedUsers));
            members.RoleDefinitionBindings.Add(web.RoleDefinitions.GetByType(SPRoleType.Contributor));
            web.Data.Security.Assignments.Add(members);
        }

        /// <summary>Applies a site definition (STS, BLOG) or a deployed web template with its provisioning class.</summary>
        internal static void Apply(SPWeb web, string name)
        {
            string[] parts = name.Split('#');
            int configuration = parts.Length > 1 ? int.Parse(parts[1]) : 0;
            web.Data.WebTemplate = parts[0];
            web.Data.Configuration = configuration;
            switch (parts[0].ToUpperInvariant())
            {
                case "STS":
                    web.Data.WebTemplateId = 1;
                    AddPage(web, "default.aspx", "default.aspx");
                    if (configuration == 1) return;
                    Create(web, "Shared Documents", "", "Shared Documents", 101);
                    SPList pages = Create(web, "Site Pages", "", "SitePages", 119);
                    SPListItem home = pages.Items.Add(pages.Data.RootUrl, SPFileSystemObjectType.File, "Home.aspx");
                    home.PendingContent = File.ReadAllBytes(Path.Combine(SPUtility.GetGenericSetupPath("TEMPLATE\\Pages"), "wikipage.aspx"));
                    home["WikiField"] = "<div class=\"ms-rtestate-field\"></div>";
                    home.Update();
                    Create(web, "Announcements", "", null, 104);
                    Create(web, "Calendar", "", null, 106);
                    Create(web, "Links", "", null, 103);
                    Create(web, "Tasks", "", null, 107);
                    Create(web, "Team Discussion", "", null, 108);
                    return;
                case "BLOG":
                    web.Data.WebTemplateId = 9;
                    AddPage(web, "default.aspx", "default.aspx");
                    SPList posts = Create(web, "Posts", "", null, 301);
                    Create(web, "Comments", "", null, 302);
                    Create(web, "Categories", "", null, 303);
                    foreach (string page in new[] { "Lists/Posts/Post.aspx", "Lists/Posts/Date.aspx", "Lists/Categories/Category.aspx" })
                        web.Data.Files[page] = new SPFileData { Url = page, List = web.Data.Lists.First(l => page.StartsWith(l.RootUrl + "/")), SetupPath = Path.Combine(SPUtility.GetGenericSetupPath("TEMPLATE\\Pages"), "AllItems.aspx") };
                    // each blog page shows the posts in an XsltListViewWebPart, with a hidden view of its own
                    foreach (string page in new[] { "default.aspx", "Lists/Posts/Post.aspx", "Lists/Posts/Date.aspx", "Lists/Categories/Category.aspx" })
                    {
                        SPView view = new SPView(posts.Data, "", page) { Hidden = true };
                        foreach (string field in new[] { "LinkTitle", "Body", "PublishedDate" }) view.ViewFields.Add(field);
                        posts.Data.Views.Add(view);
                        web.GetFile(page).GetLimitedWebPartManager(System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared).AddWebPart(
                            new WebPartPages.XsltListViewWebPart { ListId = posts.ID, ViewGuid = view.ID.ToString("B").ToUpperInvariant() }, "Left", 0);
                    }
                    return;
            }
            XElement template = WebTemplates().FirstOrDefault(t => string.Equals((string)t.Attribute("Name"), parts[0], StringComparison.OrdinalIgnoreCase));
            if (template == null) throw new SPException("The web template " + name + " is not installed.");
            web.Data.WebTemplateId = (int)template.Attribute("ID");
            XElement config = template.Elements("Configuration").First(c => (int)c.Attribute("ID") == configuration);
            SPWebProvisioningProvider provider = (SPWebProvisioningProvider)Activator.CreateInstance(
                SPUtility.LoadType((string)config.Attribute("ProvisionClass") + ", " + (string)config.Attribute("ProvisionAssembly")), true);
            provider.Provision(new SPWebProvisioningProperties(web, (string)config.Attribute("ProvisionData")));
        }

        private static void AddPage(SPWeb web, string url, string page)
        {
            web.Data.Files[url] = new SPFileData { Url = url, SetupPath = Path.Combine(SPUtility.GetGenericSetupPath("TEMPLATE\\Pages"), page) };
        }

        private static IEnumerable<XElement> WebTemplates()
        {
            string folder = SPUtility.GetGenericSetupPath("TEMPLATE\\1033\\XML");
            if (!Directory.Exists(folder)) return Enumerable.Empty<XElement>();
            return Directory.GetFiles(folder, "webtemp*.xml").SelectMany(f => XDocument.Load(f).Root.Elements("Template"));
        }
    }

    /// <summary>Provisions the elements of a feature that are made once, when it is activated.</summary>
    internal static class SPElementProvisioner
    {
        internal static void Provision(object scope, XElement element, SPFeature feature)
        {
            SPWeb web = scope as SPWeb ?? (scope is SPSite ? ((SPSite)scope).RootWeb : null);
            if (web == null) return;
            string folder = (string)element.Attribute("FeatureFolder");
            XNamespace ns = SPFeatureDefinition.Ns;
            switch (element.Name.LocalName)
            {
                case "ListInstance":
                    string url = (string)element.Attribute("Url");
                    SPList list = web.FindListByUrl(url);
                    if (list == null)
                    {
                        list = SPListTemplates.Create(web, (string)element.Attribute("Title"), (string)element.Attribute("Description"), url, (int)element.Attribute("TemplateType"));
                        list.OnQuickLaunch = string.Equals((string)element.Attribute("OnQuickLaunch"), "TRUE", StringComparison.OrdinalIgnoreCase);
                    }
                    foreach (XElement row in element.Descendants(ns + "Row"))
                    {
                        Dictionary<string, string> values = row.Elements(ns + "Field").ToDictionary(f => (string)f.Attribute("Name"), f => f.Value);
                        string leaf;
                        values.TryGetValue("FileLeafRef", out leaf);
                        bool isFolder = values.ContainsKey("FSObjType") && values["FSObjType"] == "1";
                        SPListItem item = list.Items.Add(list.Data.RootUrl, isFolder ? SPFileSystemObjectType.Folder : SPFileSystemObjectType.File, leaf);
                        foreach (KeyValuePair<string, string> value in values.Where(v => v.Key != "FileLeafRef" && v.Key != "FSObjType")) item[value.Key] = value.Value;
                        item.Update();
                    }
                    break;
                case "Module":
                    string moduleUrl = (string)element.Attribute("Url") ?? "";
                    string path = (string)element.Attribute("Path") ?? "";
                    foreach (XElement file in element.Elements(ns + "File"))
                    {
                        string target = (moduleUrl + "/" + ((string)file.Attribute("Url") ?? (string)file.Attribute("Path"))).Trim('/');
                        string source = Path.Combine(folder, path, (string)file.Attribute("Path") ?? (string)file.Attribute("Url"));
                        SPFile existing = web.GetFile(target);
                        if (!existing.Exists) existing.ParentFolder.Files.Add(target.Split('/').Last(), File.ReadAllBytes(source.Replace('\\', '/')));
                    }
                    break;
                case "Field":
                    XElement field = new XElement(element);
                    field.Name = "Field";
                    field.Attributes("FeatureFolder").Remove();
                    if (!web.Site.RootWeb.Fields.Contains(new Guid((string)element.Attribute("ID")))) web.Site.RootWeb.Fields.AddFieldAsXml(field.ToString());
                    break;
                case "ContentType":
                    SPWeb root = web.Site.RootWeb;
                    SPContentTypeId id = new SPContentTypeId((string)element.Attribute("ID"));
                    if (root.ContentTypes[id] != null) break;
                    SPContentType contentType = new SPContentType(id, root.ContentTypes, (string)element.Attribute("Name")) { Group = (string)element.Attribute("Group"), Description = (string)element.Attribute("Description") };
                    foreach (XElement fieldRef in element.Descendants(ns + "FieldRef")) contentType.FieldIds.Add(new Guid((string)fieldRef.Attribute("ID")));
                    root.ContentTypes.Add(contentType);
                    break;
            }
        }
    }

    public sealed partial class SPWeb
    {
        internal void Provision() { SPListTemplates.Provision(this); }
        public void ApplyWebTemplate(string strWebTemplate) { SPListTemplates.Apply(this, strWebTemplate); }
    }
}
