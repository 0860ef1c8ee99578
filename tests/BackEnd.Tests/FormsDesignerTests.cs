using System;
using Xunit;

namespace BackEnd.Tests
{
    public class FormsDesignerTests
    {
        private static string Form(string list, string page)
        {
            FrontEnd.Reply reply = FrontEnd.Get("/Lists/" + list + "/" + page, "contoso\\joe");
            Assert.Equal(System.Net.HttpStatusCode.OK, reply.Status);
            return reply.Body;
        }

        private static void InOrder(string body, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                int next = body.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(next >= 0, part + " missing or out of order");
                at = next + part.Length;
            }
        }

        [Fact]
        public void TheListFormsShowTheLaidOutFieldsInTheirSections()
        {
            FrontEnd.Shell(@"
                var web = new SPSite(""{url}"").OpenWeb();
                var list = web.Lists[web.Lists.Add(""Layout"", """", SPListTemplateType.GenericList)];
                list.Fields.AddFieldAsXml(""<Field Type='Text' Name='Customer' DisplayName='Customer' Required='TRUE' Description='Who ordered' />"");
                list.Fields.AddFieldAsXml(""<Field Type='Note' Name='Notes' DisplayName='Notes' />"");
                list.Fields.AddFieldAsXml(""<Field Type='Text' Name='Secret' DisplayName='Secret' />"");
                var item = list.AddItem(); item[""Title""] = ""First""; item[""Customer""] = ""Contoso""; item[""Notes""] = ""Urgent""; item[""Secret""] = ""Hidden value""; item.Update();
                string matrix = ""1|1|_TitleColumn_1Main%20data,1|1|Title,1|2|Customer,2|1|_TitleColumn_2More,2|1|Notes,2|2|Attachments"";
                list.RootFolder.Properties[""ListFieldMatrix""] = matrix;
                list.RootFolder.Properties[""ListFieldMatrixEdit""] = matrix;
                list.RootFolder.Properties[""ListFieldMatrixNew""] = ""1|1|_Lbl_Customer,1|2|_Lbl_Notes,2|1|Customer,2|2|Notes"";
                list.RootFolder.Update();");
            const string Label = "<td class='ms-formlabel'><H3 class='ms-standardheader'><nobr>";
            const string Attachments = "<tr><td class='ms-formbody'><table id=\"idAttachmentsTable\"></table></td></tr></table>";

            string display = Form("Layout", "DispForm.aspx?ID=1");
            Assert.Contains("<link href=\"/_layouts/SPFormsDesigner/SPFormsDesignerStyle.css\"", display);
            InOrder(display, "<h2>Main data</h2>", Label + "Title</nobr>", "First", Label + "Customer</nobr>", "Contoso",
                "<h2>More</h2>", Label + "Notes</nobr>", "Urgent", Attachments);
            Assert.DoesNotContain("Secret", display);
            Assert.DoesNotContain("Hidden value", display);
            Assert.DoesNotContain("Who ordered", display);

            string edit = Form("Layout", "EditForm.aspx?ID=1");
            InOrder(edit, Label + "Title<span class='ms-formvalidation'> *</span></nobr>", "value=\"First\"",
                Label + "Customer<span class='ms-formvalidation'> *</span></nobr>", "value=\"Contoso\"/>Who ordered</td>", Attachments);
            Assert.DoesNotContain("Secret", edit);

            string create = Form("Layout", "NewForm.aspx");
            InOrder(create, "<tr><td class='ms-formlabel'>Customer</td><td class='ms-formlabel'>Notes</td></tr><tr>",
                "<td class='ms-formbody'><input type=\"text\" class=\"ms-long\"", "title=\"Customer\"", "title=\"Notes\"");
            Assert.DoesNotContain("ms-standardheader", create);
            Assert.DoesNotContain("title=\"Title\"", create);

            FrontEnd.Shell(@"var list = new SPSite(""{url}"").OpenWeb().Lists[""Layout""]; list.RootFolder.Properties[""UseRegularFieldDescription""] = ""False""; list.RootFolder.Update();");
            Assert.Contains(Label + "Customer<span class='ms-formvalidation'> *</span> <a class='info' onclick='return false;' href='#'><img border='0' src='/_layouts/images/SPFormsDesigner/info16by16.gif'/><span>Who ordered</span></a></nobr>",
                Form("Layout", "EditForm.aspx?ID=1"));
            Assert.Equal(System.Net.HttpStatusCode.OK, FrontEnd.Get("/_layouts/images/SPFormsDesigner/info16by16.gif").Status);

            string standard = Form("Announcements", "NewForm.aspx");
            Assert.Contains("<table class=\"ms-formtable\"", standard);
            Assert.DoesNotContain("SPFormsDesignerStyle.css", standard);
        }

        [Fact]
        public void TheLanguageControlWritesTheTextOfItsKey()
        {
            FrontEnd.Shell(@"
                var web = new SPSite(""{url}"").OpenWeb();
                web.RootFolder.Files.Add(""formsdesignertext.aspx"", System.Text.Encoding.UTF8.GetBytes(@""<%@ Page Language='C#' MasterPageFile='~masterurl/default.master' %>
                <%@ Register Tagprefix='SPFormsDesigner' Namespace='SPFormsDesigner.WebControls' Assembly='SPFormsDesigner' %>
                <asp:Content ContentPlaceHolderId='PlaceHolderMain' runat='server'><p id='text'><SPFormsDesigner:SPFormsDesignerLanguage LanguageKey='SameLayout' runat='server' /></p></asp:Content>""));");
            Assert.Contains("<p id='text'>Use the same layout for all forms</p>", FrontEnd.Get("/formsdesignertext.aspx", "contoso\\joe").Body);
        }
    }
}
