using Xunit;

namespace BackEnd.Tests
{
    public class PictureViewerTests
    {
        /// <summary>A new web part page holding 003's and 010's web parts, with the library chosen or not.</summary>
        private static string PageWithViewers(string page, bool chosen)
        {
            string library = FrontEnd.Shell(@"
                var web = new SPSite(""{url}"").OpenWeb();
                web.RootFolder.Files.Add(""" + page + @""", web.GetFile(""default.aspx"").OpenBinary());
                var manager = web.GetLimitedWebPartManager(""" + page + @""", PersonalizationScope.Shared);
                string id = " + (chosen ? "web.Lists[\"Shared Documents\"].ID.ToString()" : "null") + @";
                manager.AddWebPart(new SharePointToolBasket.PictureViewer.PictureViewerWebPart { PictureListName = id }, ""Left"", 0);
                manager.AddWebPart(new DorraRen.PictureViewer.PictureViewer.PictureViewer { PictureListName = id }, ""Right"", 0);
                id");
            return FrontEnd.Get("/" + page, "contoso\\joe").Body + "|" + library;
        }

        [Fact]
        public void EachViewerRendersTheGalleryOfTheChosenLibrary()
        {
            string[] result = PageWithViewers("viewers.aspx", true).Split('|');
            string body = result[0], library = result[1];
            string initParams = "TargetPictureLibrary=" + library + ",TargetSiteUrl=" + FrontEnd.Url;
            Assert.Contains("<param name=\"source\" value=\"/_layouts/SharePointToolBasket/PictureGallery.xap\"/>", body);
            Assert.Contains("<param name=\"source\" value=\"" + FrontEnd.Url + "/Style Library/SPPictureGallery.xap\"/>", body);
            Assert.Equal(2, body.Split(new[] { initParams }, System.StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain("Open tool pane", body);
        }

        [Fact]
        public void EachViewerWithoutALibraryAsksForTheToolPane()
        {
            string body = PageWithViewers("emptyviewers.aspx", false);
            Assert.Equal(2, body.Split(new[] { "Open tool pane to specify a target document/picture library" }, System.StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain("application/x-silverlight-2", body);
        }
    }
}
