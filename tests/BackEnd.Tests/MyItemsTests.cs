using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    public class MyItemsTests
    {
        private const string Css = "/_layouts/SharePointToolBasket.MyToolbar/SharePointToolBasket.MyToolbar.css";

        private static string Head(string path)
        {
            FrontEnd.Reply page = FrontEnd.Get(path, "contoso\\joe");
            Assert.Equal(System.Net.HttpStatusCode.OK, page.Status);
            return Regex.Match(page.Body, "<head>.*?</head>", RegexOptions.Singleline).Value;
        }

        [Fact]
        public void ListAndLibraryPagesLinkTheToolbarStylesheetAndOtherPagesDoNot()
        {
            Assert.Contains(Css, Head("/Lists/Announcements/AllItems.aspx"));
            Assert.Contains(Css, Head("/Shared%20Documents/Forms/AllItems.aspx"));
            Assert.DoesNotContain(Css, Head("/default.aspx"));
            Assert.Contains(".ms-menutoolbar", FrontEnd.Get(Css).Body);
        }
    }
}
