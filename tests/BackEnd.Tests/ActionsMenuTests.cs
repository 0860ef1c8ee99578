using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.SharePoint;
using Xunit;

namespace BackEnd.Tests
{
    public class ActionsMenuTests
    {
        internal const string Joe = "contoso\\joe", Admin = "contoso\\administrator";
        private const string Page = "/_layouts/SharePointToolBasket/ActionsMenu/ActionsMenuSettingsPage.aspx";

        /// <summary>A new list on the front end's root web: its id.</summary>
        internal static string NewList(string title)
        {
            return FrontEnd.Shell("new SPSite(\"{url}\").OpenWeb().Lists.Add(\"" + title + "\", \"\", SPListTemplateType.GenericList)");
        }

        internal static string[] MenuItems(string path)
        {
            return Regex.Matches(FrontEnd.Get(path, Joe).Body, "ms-MenuUIItem\" id=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        internal static string[] Unchecked(string body)
        {
            return Regex.Matches(body, "<input[^>]*type=\"checkbox\"[^>]*value=\"(\\w+)\"[^>]*>").Cast<Match>()
                .Where(m => !m.Value.Contains("checked")).Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The settings page posted back with the items unchecked and the button pressed.</summary>
        internal static FrontEnd.Reply Save(string path, string button, string[] hide, IDictionary<string, string> values = null, string user = Joe)
        {
            FrontEnd.Reply page = FrontEnd.Get(path, user);
            Dictionary<string, string> form = new Dictionary<string, string>(values ?? new Dictionary<string, string>()) { { button, "OK" } };
            foreach (string item in hide) form[Regex.Match(page.Body, "name=\"([^\"]+)\"[^>]*value=\"" + item + "\"").Groups[1].Value] = null;
            return FrontEnd.PostBack(path, page, form, user);
        }

        [Fact]
        public void UncheckedItemsLeaveOnlyThisListsActionsMenuAndItsGridIsRefused()
        {
            string list = NewList("Actions005"), path = Page + "?List=" + list + "&Source=%2FLists%2FActions005%2FAllItems.aspx";
            NewList("Other005");
            FrontEnd.Reply page = FrontEnd.Get(path, Admin);
            Assert.Equal(15, Regex.Matches(page.Body, "type=\"checkbox\"[^>]*checked=\"checked\"").Count);
            Assert.Contains(">Edit in Datasheet</label>", page.Body);
            Assert.Contains(">Sync to SharePoint Workspace</label>", page.Body);

            FrontEnd.Reply saved = Save(path, "ctl00$PlaceHolderMain$Btn", new[] { "EditInGridButton", "ChangeOrder" }, null, Admin);
            Assert.Equal("/Lists/Actions005/AllItems.aspx", saved.Location);
            string[] items = MenuItems(saved.Location), others = MenuItems("/Lists/Other005/AllItems.aspx");
            Assert.DoesNotContain("EditInGridButton", items);
            Assert.DoesNotContain("ChangeOrder", items);
            Assert.Contains("OpenInExplorer", items);
            Assert.Contains("ChangeOrder", others);
            Assert.Equal(new[] { "EditInGridButton", "ChangeOrder" }, Unchecked(FrontEnd.Get(path, Admin).Body));
            Assert.Equal(HttpStatusCode.Forbidden, FrontEnd.Get(saved.Location + "?ShowInGrid=True", Joe).Status);
            Assert.Equal(HttpStatusCode.OK, FrontEnd.Get("/Lists/Other005/AllItems.aspx?ShowInGrid=True", Joe).Status);
            Assert.Equal(HttpStatusCode.Unauthorized, FrontEnd.Get(path).Status);
            Assert.Equal(HttpStatusCode.Forbidden, FrontEnd.Get(path, Joe).Status);
        }

        [Fact]
        public void DeactivatingTheFeatureClearsTheWebsSettingsAndASaveAfterReactivationIsKept()
        {
            string list = NewList("Again005"), path = Page + "?List=" + list + "&Source=%2FLists%2FAgain005%2FAllItems.aspx";
            Save(path, "ctl00$PlaceHolderMain$Btn", new[] { "EditInGridButton", "ChangeOrder" }, null, Admin);
            Assert.Equal("True", FrontEnd.Shell(@"var web = new SPSite(""{url}"").OpenWeb(); var id = new Guid(""3b7e2f50-9c1d-4a86-b0e4-6f25d8a1c974"");
                web.Features.Remove(id); Console.Write(new SPSite(""{url}"").OpenWeb().Properties[""WebActionProperties""] == null); web.Features.Add(id);
                """""));
            FrontEnd.Reply saved = Save(path, "ctl00$PlaceHolderMain$Btn", new[] { "ViewRSS" }, null, Admin);
            Assert.Equal("/Lists/Again005/AllItems.aspx", saved.Location);
            string[] items = MenuItems(saved.Location);
            Assert.DoesNotContain("ViewRSS", items);
            Assert.Contains("ChangeOrder", items);
        }
    }
}
