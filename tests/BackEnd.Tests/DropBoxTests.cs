using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Text.RegularExpressions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;
using RenleDor.DropBox.CmdLet;
using RenleDor.DropBox.Helpers;
using Xunit;

namespace BackEnd.Tests
{
    public class DropBoxTests
    {
        private static readonly Guid WebFeature = new Guid("5b661c06-4312-4c5d-aa54-c7f2550b1912");
        private const string ManagePage = "/_layouts/RenleDor.DropBox/ManageDropBox.aspx";
        private const string Quota = "ctl00$PlaceHolderMain$DropBoxQuota", Extensions = "ctl00$PlaceHolderMain$ValidExtensions";

        /// <summary>Runs the statements in the front end's shell, with its root site, profiles and webs opened as a user at hand.</summary>
        private static string Shell(string code)
        {
            return FrontEnd.Shell(@"var root = new SPSite(""{url}"");
                var upm = new Microsoft.Office.Server.UserProfiles.UserProfileManager(SPServiceContext.GetContext(root));
                Func<string, Microsoft.Office.Server.UserProfiles.UserProfile> profile = a => upm.UserExists(a) ? upm.GetUserProfile(a) : upm.CreateUserProfile(a);
                Func<string, SPWeb> webAs = a => new SPSite(root.Url, root.RootWeb.EnsureUser(a).UserToken).OpenWeb();
                " + code + "\n\"\"");
        }

        /// <summary>A new site with the DropBox feature, and the users' folders made as on their first visit to their dropbox.</summary>
        private static SPWeb NewDropBox(params string[] visitors)
        {
            SPWeb web = Farm.NewSite().RootWeb;
            web.Features.Add(WebFeature);
            foreach (string login in visitors)
            {
                string name = login.GetReworkedUserName();
                SPFolder folder = Farm.As(web.Site, login).OpenWeb().Lists["DropBox"].RootFolder.SubFolders[name.GetUserRootFolder()].SubFolders.Add(name);
                folder.Item["Title"] = "0";
                folder.Item.Update();
            }
            return web;
        }

        private static SPFolder FolderAs(SPWeb web, string login, string folder) { return Farm.As(web.Site, login).OpenWeb().GetFolder("DropBox/" + folder); }

        private static string Usage(SPWeb web, string folder) { return web.GetFolder("DropBox/" + folder).Item["Title"].ToString(); }

        private static void Refused(string message, Action upload) { Assert.Equal(message, Assert.Throws<SPException>(upload).Message); }

        [Fact]
        public void FarmAndWebApplicationFeaturesSetUpTheirPartsAndDeactivationUndoesThem()
        {
            string[] farm = Shell(@"
                var features = SPWebService.ContentService.Features;
                var id = new Guid(""172c4fab-4891-4e57-a655-62128299f19c"");
                var keywords = new Microsoft.SharePoint.Taxonomy.TaxonomySession(root).DefaultKeywordsTermStore.KeywordsTermSet;
                var term = new Guid((string)SPFarm.Local.Properties[""DropBoxTermId""]);
                SPFarm.Local.Properties[""DropBoxMaxFolderSize""] = ""25"";
                features.Remove(id);
                Console.Write((keywords.GetTerm(term) == null) + ""|"");
                features.Add(id);
                var type = new Microsoft.Office.Server.ActivityFeed.ActivityManager(upm.GetUserProfile(true), null).ActivityApplications[""DropBoxFeed""].ActivityTypes[""ActivityFeed_DropBox_Type_Pub""];
                var template = type.ActivityTemplates[Microsoft.Office.Server.ActivityFeed.ActivityTemplatesCollection.CreateKey(false)];
                Console.Write(string.Join(""|"", SPFarm.Local.Properties[""DropBoxMaxFolderSize""], keywords.GetTerm(new Guid((string)SPFarm.Local.Properties[""DropBoxTermId""])).Name,
                    SPUtility.GetLocalizedString(""$Resources:"" + type.ActivityTypeNameLocStringName, type.ActivityTypeNameLocStringResourceFile, 1033), type.IsPublished, type.IsConsolidated,
                    SPUtility.GetLocalizedString(""$Resources:"" + template.TitleFormatLocStringName, template.TitleFormatLocStringResourceFile, 1033)));").Split('|');
            Assert.Equal(new[] { "True", "10", "I Like this DropBox Document", "Shared DropBox documents", "True", "True", "{Publisher} shared the DropBox document {Link}." }, farm);

            string[] application = Shell(@"
                var app = root.WebApplication;
                var id = new Guid(""ee828fcd-45c7-402c-bfd4-056b93a1753e"");
                Func<string> state = () => string.Join("","", app.JobDefinitions.Where(j => j.Name == app.Name + ""_SPDropBoxActivityFeedJobName"")
                    .Select(j => j.GetType().Name + "":"" + ((SPMinuteSchedule)j.Schedule).Interval)) + "":"" + app.Properties[""DropBoxActivityFeedActivated""];
                app.Features.Remove(id);
                Console.Write(state() + ""|"");
                app.Features.Add(id);
                Console.Write(state());").Split('|');
            Assert.Equal(new[] { ":", "SPDropBoxActivityFeedJob:5:1" }, application);
        }

        [Fact]
        public void WebFeatureConfiguresTheDropBoxAndItsFeedListAndDeactivationRemovesThem()
        {
            SPWeb web = NewDropBox();
            SPList list = web.Lists["DropBox"];
            Assert.Equal(36, list.RootFolder.SubFolders.Cast<SPFolder>().Count(f => f.Name.Length == 1));
            Assert.True(list.NoCrawl);
            Assert.True(list.Fields["ConfidentialityLevel"].Hidden);
            Assert.Equal("0", list.Fields["ConfidentialityLevel"].DefaultValue);
            Assert.True(list.HasUniqueRoleAssignments);
            Assert.Contains(list.RoleAssignments.Cast<SPRoleAssignment>(), a => a.Member.LoginName == "NT AUTHORITY\\authenticated users" && a.RoleDefinitionBindings.Single().Type == SPRoleType.Contributor);
            Assert.Equal(new[] { SPEventReceiverType.ItemAdding, SPEventReceiverType.ItemUpdating, SPEventReceiverType.ItemUpdated, SPEventReceiverType.ItemDeleting, SPEventReceiverType.ItemAdded },
                list.EventReceivers.Cast<SPEventReceiverDefinition>().Where(r => r.Class == "RenleDor.DropBox.Events.DropBoxItemEvents").Select(r => r.Type).ToArray());
            Assert.Contains("<FieldRef Name='Author' /><Value Type='Integer'><UserID", list.DefaultView.Query);
            Assert.Contains(web.Navigation.QuickLaunch.Cast<SPNavigationNode>(), n => n.Title == "Dropbox" && n.Url == "dropbox.aspx");
            Assert.True(web.GetFile("dropbox.aspx").Exists);
            SPList feeds = web.Lists["Dropbox ActivityFeeds"];
            Assert.True(feeds.Hidden);
            Assert.True(feeds.Fields.ContainsField("ActivityDocumentId") && feeds.Fields.ContainsField("ActivityDocumentName"));

            web.Features.Remove(WebFeature);
            Assert.Null(web.Lists.TryGetList("DropBox"));
            Assert.Null(web.Lists.TryGetList("Dropbox ActivityFeeds"));
            Assert.DoesNotContain(web.Navigation.QuickLaunch.Cast<SPNavigationNode>(), n => n.Url == "dropbox.aspx");
        }

        [Fact]
        public void ManagePageShowsAndSavesTheQuotaAndForbiddenExtensionsAndRefusesAQuotaThatIsNotANumber()
        {
            Shell(@"SPFarm.Local.Properties[""DropBoxMaxFolderSize""] = ""10""; SPFarm.Local.Properties[""ValidExtensions""] = "".cmd"";");
            FrontEnd.Reply page = FrontEnd.Get(ManagePage, "contoso\\administrator");
            Assert.Equal("10", FrontEnd.Fields(page.Body)[Quota]);
            Assert.Equal(".cmd", FrontEnd.Fields(page.Body)[Extensions]);

            FrontEnd.PostBack(ManagePage, page, new Dictionary<string, string> { { Quota, "20" }, { Extensions, ".exe;.bat" }, { "ctl00$PlaceHolderMain$Btn", "Save" } }, "contoso\\administrator");
            const string Stored = @"Console.Write(SPFarm.Local.Properties[""DropBoxMaxFolderSize""] + ""|"" + SPFarm.Local.Properties[""ValidExtensions""]);";
            Assert.Equal("20|.exe;.bat", Shell(Stored));

            FrontEnd.Reply refused = FrontEnd.PostBack(ManagePage, page, new Dictionary<string, string> { { Quota, "lots" }, { "ctl00$PlaceHolderMain$Btn", "Save" } }, "contoso\\administrator");
            Assert.Contains("<span id=\"ctl00_PlaceHolderMain_ErrorText\" style=\"color:Red;\">Input string was not in a correct format.</span>", refused.Body);
            Assert.Equal("20|.cmd", Shell(Stored));
        }

        [Fact]
        public void DropBoxPageCreatesTheOwnersFolderAndGivesEachVisitorHisConfidentialityLevel()
        {
            Assert.Equal("False", Shell(@"
                SPFarm.Local.Properties[""DropBoxMaxFolderSize""] = ""10""; SPFarm.Local.Properties[""ValidExtensions""] = "".exe"";
                var joe = profile(""contoso\\joe""); joe[""Manager""].Value = ""contoso\\boss""; joe.Commit();
                profile(""contoso\\boss""); profile(""contoso\\stranger"");
                profile(""contoso\\tina"").Colleagues.Create(joe, Microsoft.Office.Server.UserProfiles.ColleagueGroupType.Peer, ""Team"", true, Microsoft.Office.Server.UserProfiles.Privacy.Public);
                profile(""contoso\\mary"").Colleagues.Create(joe, Microsoft.Office.Server.UserProfiles.ColleagueGroupType.Peer, ""General"", false, Microsoft.Office.Server.UserProfiles.Privacy.Public);
                Console.Write(root.RootWeb.GetFolder(""DropBox/e/contosojoe"").Exists);"));
            Func<string, string> initParams = user => Regex.Match(FrontEnd.Get("/dropbox.aspx?accountname=contoso%5Cjoe", user).Body, "<param name='initParams' value='([^']*)'").Groups[1].Value;

            Assert.Equal("MS.SP.url=" + FrontEnd.Url + ",IsOwner=True,UserPath=/DropBox/e/contosojoe,CurrentUsage=0,MaxUsage=10000000,ConfidentialityLevel=,Extensions=.exe,CurrentSPUserName=contoso\\joe", initParams("contoso\\joe"));
            Assert.Equal("True", Shell(@"Console.Write(root.RootWeb.GetFolder(""DropBox/e/contosojoe"").Exists);"));
            Assert.Contains("<param name='source' value='/_layouts/RenleDor.DropBox/DropBox.xap'/>", FrontEnd.Get("/dropbox.aspx?accountname=contoso%5Cjoe", "contoso\\joe").Body);
            foreach (string[] visitor in new[] { new[] { "boss", "3" }, new[] { "tina", "2" }, new[] { "mary", "1" }, new[] { "stranger", "0" } })
                Assert.Contains(",IsOwner=False,UserPath=/DropBox/e/contosojoe,CurrentUsage=0,MaxUsage=0,ConfidentialityLevel=" + visitor[1] + ",", initParams("contoso\\" + visitor[0]));
            Assert.Contains("System Account has an invalid login name", FrontEnd.Get("/dropbox.aspx?accountname=contoso%5Cjoe", "SHAREPOINT\\system").Body);
            Assert.Contains("Account not provided", FrontEnd.Get("/dropbox.aspx", "contoso\\joe").Body);
            Shell(@"var joes = webAs(""contoso\\joe"").GetFolder(""DropBox/e/contosojoe""); joes.Files.Add(""a.txt"", new byte[300]); joes.Files.Add(""b.txt"", new byte[200]);");
            Assert.Contains(",IsOwner=True,UserPath=/DropBox/e/contosojoe,CurrentUsage=500,", initParams("contoso\\joe"));
        }

        [Fact]
        public void OwnersUploadsReplacementsAndDeletionsKeepHisUsage()
        {
            SPWeb web = NewDropBox("contoso\\joe");
            SPFarm.Local.Properties["DropBoxMaxFolderSize"] = "1";
            SPFolder joes = FolderAs(web, "contoso\\joe", "e/contosojoe");
            joes.Files.Add("a.txt", new byte[600000]);
            Assert.Equal("600000", Usage(web, "e/contosojoe"));
            joes.Files.Add("a.txt", new byte[700000], true);
            Assert.Equal("700000", Usage(web, "e/contosojoe"));
            Refused("You cannot delete a document you do not own", () => FolderAs(web, "contoso\\mary", "e/contosojoe").Files["a.txt"].Delete());
            joes.Files["a.txt"].Delete();
            joes.SubFolders.Add("plans").Delete();
            Assert.Equal("0", Usage(web, "e/contosojoe"));
        }

        [Fact]
        public void UploadsIntoAnothersFolderWithAForbiddenExtensionOrPastTheQuotaAreRefused()
        {
            SPWeb web = NewDropBox("contoso\\joe", "contoso\\mary", "contoso\\jo");
            SPFarm.Local.Properties["DropBoxMaxFolderSize"] = "1";
            SPFarm.Local.Properties["ValidExtensions"] = ".exe;.bat";
            Refused("You can only upload documents into your dropbox", () => FolderAs(web, "contoso\\joe", "y/contosomary").Files.Add("a.txt", new byte[1]));
            Refused("You can only upload documents into your dropbox", () => FolderAs(web, "contoso\\jo", "e/contosojoe").Files.Add("a.txt", new byte[1]));
            Refused("Files with this extension cannot be uploaded", () => FolderAs(web, "contoso\\joe", "e/contosojoe").Files.Add("run.bat", new byte[1]));
            Refused("This file could not be uploaded because you would exceed the authorized quota", () => FolderAs(web, "contoso\\joe", "e/contosojoe").Files.Add("big.txt", new byte[1000001]));
            Assert.Equal(0, web.Lists["DropBox"].Items.Count);
            Assert.Equal("0", Usage(web, "e/contosojoe"));
        }

        [Fact]
        public void DownloadPageSendsTheFileAsAnAttachment()
        {
            FrontEnd.Get("/dropbox.aspx?accountname=contoso%5Cdan", "contoso\\dan");
            string id = Shell(@"SPFarm.Local.Properties[""ValidExtensions""] = """";
                Console.Write(webAs(""contoso\\dan"").GetFolder(""DropBox/n/contosodan"").Files.Add(""notes.bin"", new byte[] { 0, 1, 2, 200, 255 }).Item.ID);");
            FrontEnd.Reply download = FrontEnd.Get("/_layouts/RenleDor.DropBox/dropboxdownload.aspx?ID=" + id, "contoso\\dan");
            Assert.Equal("attachment; filename=notes.bin", download.ContentDisposition);
            Assert.Equal(new byte[] { 0, 1, 2, 200, 255 }, download.Bytes);
            Assert.Contains("Item does not exist", FrontEnd.Get("/_layouts/RenleDor.DropBox/dropboxdownload.aspx?ID=9999", "contoso\\dan").Body);
        }

        [Fact]
        public void ADocumentSharedWithColleaguesIsQueuedForTheActivityFeed()
        {
            SPWeb web = NewDropBox("contoso\\joe");
            Guid feedFeature = new Guid("ee828fcd-45c7-402c-bfd4-056b93a1753e");
            if (web.Site.WebApplication.Features[feedFeature] == null) web.Site.WebApplication.Features.Add(feedFeature);
            SPList queue = web.Lists["Dropbox ActivityFeeds"];
            SPListItem document = FolderAs(web, "contoso\\joe", "e/contosojoe").Files.Add("plan.txt", new byte[5]).Item;
            Assert.Equal(0, queue.ItemCount);
            document["ConfidentialityLevel"] = "1";
            document.Update();
            SPListItem entry = Assert.Single(queue.Items.Cast<SPListItem>());
            Assert.Equal(new object[] { "contoso\\joe", document.ID.ToString(), "plan.txt" }, new[] { entry["Title"], entry["ActivityDocumentId"], entry["ActivityDocumentName"] });
        }

        [Fact]
        public void FeedJobPostsEachQueuedDocumentToTheOwnersColleaguesAndEmptiesTheQueue()
        {
            FrontEnd.Get("/dropbox.aspx?accountname=contoso%5Ced", "contoso\\ed");
            string[] posted = Shell(@"
                var ed = profile(""contoso\\ed"");
                profile(""contoso\\fay"").Colleagues.Create(ed, Microsoft.Office.Server.UserProfiles.ColleagueGroupType.Peer, ""General"", false, Microsoft.Office.Server.UserProfiles.Privacy.Public);
                ed.Colleagues.Create(profile(""contoso\\gus""), Microsoft.Office.Server.UserProfiles.ColleagueGroupType.Peer, ""General"", false, Microsoft.Office.Server.UserProfiles.Privacy.Public);
                var item = webAs(""contoso\\ed"").GetFolder(""DropBox/d/contosoed"").Files.Add(""plan.txt"", new byte[5]).Item;
                item[""ConfidentialityLevel""] = ""1"";
                item.Update();
                Func<string, Microsoft.Office.Server.ActivityFeed.ActivityEventsCollection> feed = a => new Microsoft.Office.Server.ActivityFeed.ActivityManager(profile(a), null).GetActivitiesForMe();
                var job = root.WebApplication.JobDefinitions.Single(j => j.Name.EndsWith(""_SPDropBoxActivityFeedJobName""));
                job.RunNow();
                var activity = feed(""contoso\\fay"").Single();
                var type = new Microsoft.Office.Server.ActivityFeed.ActivityManager(ed, null).ActivityApplications[""DropBoxFeed""].ActivityTypes[""ActivityFeed_DropBox_Type_Pub""];
                Console.Write(string.Join(""|"", item.ID, activity.Link.Href, activity.Link.Name, activity.Owner.Id == ed.RecordId, activity.ActivityTypeId == type.ActivityTypeId,
                    feed(""contoso\\gus"").Count, root.RootWeb.Lists[""Dropbox ActivityFeeds""].ItemCount));
                job.RunNow();
                Console.Write(""|"" + feed(""contoso\\fay"").Count);").Split('|');
            Assert.Equal(new[] { FrontEnd.Url + "/dropbox.aspx?accountname=contoso\\ed&doc=" + posted[0], "plan.txt", "True", "True", "0", "0", "1" }, posted.Skip(1));
        }

        private sealed class Runtime : ICommandRuntime
        {
            public readonly List<object> Output = new List<object>();
            public readonly List<string> Verbose = new List<string>();
            public void WriteObject(object sendToPipeline) { Output.Add(sendToPipeline); }
            public void WriteObject(object sendToPipeline, bool enumerateCollection) { Output.Add(sendToPipeline); }
            public void WriteVerbose(string text) { Verbose.Add(text); }
        }

        [Fact]
        public void CmdletsSetAndGetTheQuotaAndForbiddenExtensionsAndReportTheUsage()
        {
            Assert.Equal(new object[] { "30" }, new SetDropBoxQuota { QuotaInMb = 30 }.Invoke());
            Assert.Equal(new object[] { "30" }, new GetDropBoxQuota().Invoke());
            Assert.Equal(new object[] { ".exe;.bat" }, new SetDropBoxForbiddenExtensions { Extensions = ".exe;.bat" }.Invoke());
            Assert.Equal(new object[] { ".exe;.bat" }, new GetDropBoxForbiddenExtensions().Invoke());
            SPWeb web = NewDropBox("contoso\\joe", "contoso\\mary");
            FolderAs(web, "contoso\\joe", "e/contosojoe").Files.Add("a.txt", new byte[600]);
            string report = (string)Assert.Single(new GetDropBoxUsage { DropBoxWeb = web }.Invoke());
            Assert.Contains("\r\ncontosojoe - 600\r\ncontosomary - 0\r\nTotal DropBox size is currently 600", report);
        }

        [Fact]
        public void ACmdletsFailureIsWrittenAsVerboseOutput()
        {
            Runtime runtime = new Runtime();
            new GetDropBoxUsage { DropBoxWeb = Farm.NewSite().RootWeb, CommandRuntime = runtime }.Invoke();
            Assert.Empty(runtime.Output);
            Assert.StartsWith("List 'DropBox' does not exist", Assert.Single(runtime.Verbose));
        }

        [Fact]
        public void LogErrorWritesItsCategoryAndMessageToTheDiagnosticLog()
        {
            string message = "Feed failed " + Guid.NewGuid();
            Logger.LogError(Logger.LOGCATEGORY_FEED, message);
            Assert.Contains(Directory.GetFiles(Path.Combine(FrontEnd.Hive, "LOGS"), "*.log").SelectMany(File.ReadAllLines),
                line => line.EndsWith("\tRenleDorDropBox\tRenleDorDropBoxActivityFeed\t0000\tUnexpected\t" + message));
        }
    }
}
