using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static BackEnd.Tests.ActionsMenuTests;

namespace BackEnd.Tests
{
    public class ManageRibbonItemsTests
    {
        private const string Page = "/_layouts/RenleDor/ActionsMenu/ActionsMenuSettingsPage.aspx";
        private const string Button = "ctl00$PlaceHolderMain$ButtonSection1$Btn";

        private static string Settings(string title)
        {
            return Page + "?List=" + NewList(title) + "&Source=%2FLists%2F" + title + "%2FAllItems.aspx";
        }

        [Fact]
        public void UncheckedItemsLeaveOnlyThisListsMenusAndItsGridIsRefused()
        {
            string path = Settings("Ribbon008");
            NewList("Other008");
            FrontEnd.Reply page = FrontEnd.Get(path, Joe);
            Assert.Equal(20, Regex.Matches(page.Body, "type=\"checkbox\"[^>]*checked=\"checked\"").Count);
            Assert.Contains(">Upload Multiple Documents</label>", page.Body);
            Assert.Contains(">Ribbon</label>", page.Body);

            FrontEnd.Reply saved = Save(path, Button, new[] { "EditInGridButton", "NewFolder", "MultipleUpload" });
            Assert.Equal("/Lists/Ribbon008/AllItems.aspx", saved.Location);
            string[] items = MenuItems(saved.Location);
            Assert.Equal(new[] { "New0", "Upload", "ChangeOrder" }, new[] { items[0], items[1], items[2] });
            Assert.Equal(19, MenuItems("/Lists/Other008/AllItems.aspx").Length);
            Assert.Equal(new[] { "EditInGridButton", "NewFolder", "MultipleUpload" }, Unchecked(FrontEnd.Get(path, Joe).Body));
            Assert.Equal(HttpStatusCode.Forbidden, FrontEnd.Get(saved.Location + "?ShowInGrid=True", Joe).Status);
            Assert.Contains("s4-ribbonrow", FrontEnd.Get(saved.Location, Joe).Body);
            Assert.Equal(HttpStatusCode.Unauthorized, FrontEnd.Get(path).Status);
        }

        [Fact]
        public void HideRibbonHidesTheRibbonAndLeavesTheMenus()
        {
            FrontEnd.Reply saved = Save(Settings("NoRibbon008"), Button, new[] { "HideRibbon", "Upload" });
            Assert.DoesNotContain("s4-ribbonrow", FrontEnd.Get(saved.Location, Joe).Body);
            Assert.Contains("Upload", MenuItems(saved.Location));
        }

        [Fact]
        public void ApplyToListViewsActsOnlyWhereTheUrlHoldsWpribbon()
        {
            string path = Settings("Views008");
            FrontEnd.Reply saved = Save(path, Button, new[] { "ViewRSS" }, new Dictionary<string, string> { { "ctl00$PlaceHolderMain$InputFormSection1$ApplyToListViews", "on" } });
            Assert.Contains("ViewRSS", MenuItems(saved.Location));
            Assert.DoesNotContain("ViewRSS", MenuItems(saved.Location + "?wpribbon=1"));
            Assert.Contains("checked", Regex.Match(FrontEnd.Get(path, Joe).Body, "<input[^>]*ApplyToListViews[^>]*>").Value);
        }

        [Fact]
        public void AMissingOrBadListShowsTheErrorOnThePage()
        {
            Assert.Contains("Value cannot be null.", FrontEnd.Get(Page, Joe).Body);
            Assert.Contains("Guid should contain 32 digits", FrontEnd.Get(Page + "?List=nonsense", Joe).Body);
            Assert.Contains("List does not exist.", FrontEnd.Get(Page + "?List=" + System.Guid.Empty, Joe).Body);
        }
    }
}
