using System.Collections.Generic;
using Xunit;

namespace BackEnd.Tests
{
    public class XsltHelperTests
    {
        private const string Manage = "/_layouts/RenleDor.XsltHelper/managewebpartxslt.aspx";
        private const string Row = "ctl00$PlaceHolderMain$PageWebParts$ctl02$";

        private static string Stored(string page, int index)
        {
            return FrontEnd.Shell(@"
                var part = (Microsoft.SharePoint.WebPartPages.DataFormWebPart)new SPSite(""{url}"").OpenWeb().GetLimitedWebPartManager(""" + page + @""", PersonalizationScope.Shared).WebParts[" + index + @"];
                part.Xsl + ""|"" + part.XslLink + ""|"" + part.ParameterBindings");
        }

        [Fact]
        public void ThePageListsTheDataWebPartsOfTheSourcePageAndSavesAnEditedRow()
        {
            FrontEnd.Shell(@"
                var web = new SPSite(""{url}"").OpenWeb();
                web.RootFolder.Files.Add(""xslparts.aspx"", web.GetFile(""default.aspx"").OpenBinary());
                var manager = web.GetLimitedWebPartManager(""xslparts.aspx"", PersonalizationScope.Shared);
                manager.AddWebPart(new Microsoft.SharePoint.Portal.WebControls.BusinessDataListWebPart { Title = ""Customers"", XslLink = ""/Style Library/customers.xsl"" }, ""Left"", 0);
                manager.AddWebPart(new Microsoft.SharePoint.Publishing.WebControls.ContentByQueryWebPart { Title = ""News"", Xsl = ""<xsl:stylesheet/>"" }, ""Right"", 0);
                manager.AddWebPart(new Microsoft.SharePoint.WebPartPages.XsltListViewWebPart { Title = ""Tasks view"" }, ""Right"", 1);");
            string path = Manage + "?Source=" + FrontEnd.Url + "/xslparts.aspx";
            FrontEnd.Reply page = FrontEnd.Get(path, "contoso\\joe");
            Assert.Contains("<h3 class=\"ms-standardheader\">Customers</h3>", page.Body);
            Assert.Contains("value=\"/Style Library/customers.xsl\"", page.Body);
            Assert.Contains("&lt;xsl:stylesheet/&gt;</textarea>", page.Body);
            Assert.DoesNotContain("Tasks view", page.Body);

            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { Row + "XslWp", "<xsl:stylesheet version=\"1.0\"/>" }, { Row + "XslLinkWp", "/Style Library/news.xsl" },
                { Row + "Params", "<ParameterBindings/>" }, { Row + "Apply", "Apply" }
            };
            Assert.Contains("Changes successfully applied", FrontEnd.PostBack(path, page, values, "contoso\\joe").Body);
            Assert.Equal("<xsl:stylesheet version=\"1.0\"/>|/Style Library/news.xsl|<ParameterBindings/>", Stored("xslparts.aspx", 1));
            Assert.Equal("|/Style Library/customers.xsl|", Stored("xslparts.aspx", 0));
            Assert.Contains("value=\"/Style Library/news.xsl\"", FrontEnd.Get(path, "contoso\\joe").Body);

            FrontEnd.Shell(@"var manager = new SPSite(""{url}"").OpenWeb().GetLimitedWebPartManager(""xslparts.aspx"", PersonalizationScope.Shared); manager.DeleteWebPart(manager.WebParts[1]);");
            string failed = FrontEnd.PostBack(path, page, values, "contoso\\joe").Body;
            Assert.Matches("class=\"ms-error\">Webpart g_\\w+ not found on page xslparts.aspx</span>", failed);
            Assert.DoesNotContain("Changes successfully applied", failed);
        }

        [Fact]
        public void APageWithoutDataWebPartsOrNoSourcePageIsSaidSo()
        {
            FrontEnd.Shell(@"var web = new SPSite(""{url}"").OpenWeb(); web.RootFolder.Files.Add(""xslnone.aspx"", web.GetFile(""default.aspx"").OpenBinary());");
            string none = FrontEnd.Get(Manage + "?Source=" + FrontEnd.Url + "/xslnone.aspx", "contoso\\joe").Body;
            Assert.Contains("This page has no Business Data or Content Query web parts.", none);
            Assert.DoesNotContain("<textarea", none);
            Assert.Contains("class=\"ms-error\">No source page was given", FrontEnd.Get(Manage, "contoso\\joe").Body);
        }
    }
}
