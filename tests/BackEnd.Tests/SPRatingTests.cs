using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Security.Principal;
using Microsoft.SharePoint;
using RenleDor.Helpers;
using Xunit;

namespace BackEnd.Tests
{
    public class SPRatingTests
    {
        private const string Joe = "contoso\\joe", Ann = "contoso\\ann", Mod = "contoso\\mod";
        private const string ItemRating = "/_layouts/RenleDor.SPRating/ItemRating.aspx", ItemReport = "/_layouts/RenleDor.SPRating/ItemReport.aspx";
        private const string Service = "/_vti_bin/RenleDor.SPRating/HighLightPageRating.svc/", PageRatingList = "Lists[|]PageRating[|]AllItems.aspx";

        /// <summary>A new web under the root, with its rating moderator and maybe its anonymous rating on; returns its path.</summary>
        private static string NewWeb(string name, bool anonymous = false)
        {
            FrontEnd.Shell(@"var web = new SPSite(""{url}"").RootWeb.Webs.Add(""" + name + @""", ""Rating"", """", 1033, ""STS#0"", false, false);
                web.EnsureUser(""contoso\\mod""); web.Properties[""RatingModerators""] = ""contoso\\mod""; web.Properties.Update();
                web.AllowAnonymousAccess = " + (anonymous ? "true" : "false") + ";");
            return "/" + name;
        }

        /// <summary>A new list of the web; with the "Item Rating" content type, its item 1 has that type. Returns the list's id.</summary>
        private static string NewList(string web, string title, bool rated)
        {
            return FrontEnd.Shell(@"var web = new SPSite(""{url}" + web + @""").OpenWeb();
                var list = web.Lists[web.Lists.Add(""" + title + @""", """", SPListTemplateType.GenericList)];
                var item = list.Items.Add(); item[""Title""] = ""Rated"";
                " + (rated ? @"item[""ContentTypeId""] = list.ContentTypes.Add(web.Site.RootWeb.ContentTypes[new SPContentTypeId(""0x0100BC41BF680EF9457eBC4C556FB9BFD436"")]).Id.ToString();" : "") + @"
                item.Update(); list.ID");
        }

        private static string Field(string web, string list, string field, int id = 1)
        {
            return FrontEnd.Shell(@"new SPSite(""{url}" + web + @""").OpenWeb().Lists[new Guid(""" + list + @""")].GetItemById(" + id + @")[""" + field + @"""]");
        }

        private static FrontEnd.Reply Rate(string page, string user, string vote, string comment, IDictionary<string, string> more = null)
        {
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "ctl00$PlaceHolderMain$RatingChoice", vote }, { "ctl00$PlaceHolderMain$UserComment", comment }, { "ctl00$PlaceHolderMain$Btn", "OK" }
            };
            foreach (KeyValuePair<string, string> value in more ?? new Dictionary<string, string>()) values[value.Key] = value.Value;
            return FrontEnd.PostBack(page, FrontEnd.Get(page, user), values, user);
        }

        private static FrontEnd.Reply Call(string operation, string user, string web = "") { return FrontEnd.Get(web + Service + operation, user); }

        [Fact]
        public void RatingAnItemKeepsOneVotePerUserAndTheirAverage()
        {
            string web = NewWeb("rateitems"), list = NewList(web, "Rated", true);
            string page = web + ItemRating + "?List=" + list + "&id=1&Source=%2Frateitems%2FLists%2FRated%2FAllItems.aspx";
            FrontEnd.Reply reply = Rate(page, Joe, "4", "Good <b>one</b>");
            Assert.Equal(HttpStatusCode.Found, reply.Status);
            Assert.Equal("/rateitems/Lists/Rated/AllItems.aspx", reply.Location);
            Assert.Equal("(4)- 1 Vote", Field(web, list, "RateValue"));
            Assert.Contains("<LoginName>contoso\\joe</LoginName>", Field(web, list, "RateStorage"));
            Assert.Contains("Good &amp;lt;b&amp;gt;one", Field(web, list, "RateStorage"));
            Rate(page, Ann, "2", "");
            Assert.Equal("(3)- 2 Vote", Field(web, list, "RateValue"));
            Rate(page, Joe, "5", "Better");
            Assert.Equal("(3)- 2 Vote", Field(web, list, "RateValue"));
            string storage = Field(web, list, "RateStorage");
            Assert.Single(Regex.Matches(storage, "contoso\\\\joe</LoginName>").Cast<Match>());
            Assert.Contains("<Vote>5</Vote>", storage);
            Assert.Contains("Better", FrontEnd.Get(page, Ann).Body);
            FrontEnd.Shell(@"var list = new SPSite(""{url}" + web + @""").OpenWeb().Lists[new Guid(""" + list + @""")]; var items = list.Items;
                for (int i = 2; i < 32768; i++) items.Add().Update(); var item = items.Add(); item[""ContentTypeId""] = list.GetItemById(1)[""ContentTypeId""]; item.Update();");
            Rate(page.Replace("id=1", "id=32768"), Ann, "3", "Far %3Cb%3Eaway%3C/b%3E");
            Assert.Equal("(3)- 1 Vote", Field(web, list, "RateValue", 32768));
            Assert.Contains("<td class=\"CommentApproved\">Far &lt;b&gt;away&lt;/b&gt;</td>", FrontEnd.Get(web + ItemReport + "?List=" + list + "&Id=32768", Ann).Body);
        }

        [Fact]
        public void AnItemOfAListWithoutTheRatedContentTypeShowsTheError()
        {
            string web = NewWeb("rateplain"), list = NewList(web, "Plain", false);
            string body = FrontEnd.Get(web + ItemRating + "?List=" + list + "&id=1", Joe).Body;
            Assert.Contains("class=\"ms-error\">Value does not fall within the expected range.</span>", body);
        }

        [Fact]
        public void AnonymousUsersRateWhereTheFeatureIsOnAfterAnsweringTheQuestion()
        {
            string web = NewWeb("rateanon", true), list = NewList(web, "Rated", true);
            string page = web + ItemRating + "?List=" + list + "&id=1";
            Assert.Equal(HttpStatusCode.Unauthorized, FrontEnd.Get(page).Status);
            FrontEnd.Shell(@"new SPSite(""{url}" + web + @""").OpenWeb().Features.Add(new Guid(""97c2f588-eb2b-46da-9eed-b5c5cecc2f01""));");
            FrontEnd.Reply form = FrontEnd.Get(page);
            Match question = Regex.Match(form.Body, "\\((\\d)([+*])(\\d)=\\?\\)");
            Assert.True(question.Success);
            Assert.Contains("CheckValidAnswer(this);", form.Body);
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "ctl00$PlaceHolderMain$RatingChoice", "1" }, { "ctl00$PlaceHolderMain$EmailAddress", "max@example.com" },
                { "ctl00$PlaceHolderMain$Answer", "100" }, { "ctl00$PlaceHolderMain$Btn", "OK" }
            };
            Assert.Contains("Invalid answer, your vote was not taken into account", FrontEnd.PostBack(page, form, values).Body);
            values["ctl00$PlaceHolderMain$Answer"] = "99999";
            Assert.Contains("Invalid answer, your vote was not taken into account", FrontEnd.PostBack(page, form, values).Body);
            Assert.Equal("", Field(web, list, "RateValue"));
            int a = int.Parse(question.Groups[1].Value), b = int.Parse(question.Groups[3].Value);
            values["ctl00$PlaceHolderMain$Answer"] = (question.Groups[2].Value == "+" ? a + b : a * b).ToString();
            values["ctl00$PlaceHolderMain$EmailAddress"] = Mod;
            Assert.Equal(HttpStatusCode.Unauthorized, FrontEnd.PostBack(page, form, values).Status);
            Assert.Equal("", Field(web, list, "RateValue"));
            values["ctl00$PlaceHolderMain$EmailAddress"] = "max@example.com";
            FrontEnd.PostBack(page, form, values);
            Assert.Equal("(1)- 1 Vote", Field(web, list, "RateValue"));
            Assert.Contains("<LoginName>max@example.com</LoginName>", Field(web, list, "RateStorage"));
        }

        [Fact]
        public void TheItemReportListsTheVotesAndOnlyModeratorsDeleteThem()
        {
            string web = NewWeb("ratereport"), list = NewList(web, "Rated", true);
            string rate = web + ItemRating + "?List=" + list + "&id=1", report = web + ItemReport + "?List=" + list + "&Id=1";
            Rate(rate, Joe, "4", "Mine");
            Rate(rate, Ann, "2", "Hers");
            string seen = FrontEnd.Get(report, Joe).Body;
            Assert.Contains("contoso\\joe - contoso\\joe on ", seen);
            Assert.Contains("title=\"High\" style=\"width:60px;", seen);
            Assert.Contains("<td class=\"CommentApproved\">Hers</td>", seen);
            Assert.DoesNotContain("&Delete", seen);
            Assert.Contains("<a href=\"" + FrontEnd.Url + "/ratereport/Lists/Rated/AllItems.aspx?View=1&amp;Page=2\">", FrontEnd.Get(report + "&Source=%2Fratereport%2FLists%2FRated%2FAllItems.aspx%3FView%3D1%26Page%3D2", Joe).Body);
            Assert.Contains("<a href=\"" + FrontEnd.Url + "/ratereport\">", FrontEnd.Get(report + "&Source=https%3A%2F%2Fexample.com%2F", Joe).Body);
            FrontEnd.Reply joes = FrontEnd.Get(report, Joe), mods = FrontEnd.Get(report, Mod);
            Dictionary<string, string> none = new Dictionary<string, string>();
            FrontEnd.PostBack(report + "&Delete=contoso[[[]]]ann", joes, none, Joe);
            FrontEnd.PostBack(report + "&DeleteAll=1", joes, none, Joe);
            FrontEnd.Get(report + "&Delete=contoso[[[]]]ann", Mod);
            FrontEnd.Get(report + "&DeleteAll=1", Mod);
            Assert.Contains("<Comment>Hers</Comment>", Field(web, list, "RateStorage"));
            Assert.Contains("&Delete=contoso[[[]]]ann&IsDlg=1';document.forms[0].submit();", mods.Body);
            FrontEnd.PostBack(report + "&Delete=contoso[[[]]]ann", mods, none, Mod);
            string storage = Field(web, list, "RateStorage");
            Assert.DoesNotContain("Hers", storage);
            Assert.Contains("<Vote>2</Vote>", storage);
            FrontEnd.PostBack(report + "&DeleteAll=1", mods, none, Mod);
            Assert.Equal("", Field(web, list, "RateStorage"));
            Assert.Equal("", Field(web, list, "RateValue"));
        }

        [Fact]
        public void TheRatingServiceKeepsThePagesVotesAndCommentsInItsWeb()
        {
            string web = NewWeb("ratingservice"), page = "[|]ratingservice[|]service.aspx";
            Assert.Equal("[\"0\",\"0\",\"\"]", Call("getaverage/" + PageRatingList + "/" + page, Joe, web).Body);
            Assert.Equal("{\"RatingAverage\":4,\"RatingCount\":1}", Call("setvote/" + PageRatingList + "/4/" + page + "/Fine%20page", Joe, web).Body);
            Assert.Equal("{\"RatingAverage\":3,\"RatingCount\":2}", Call("setvote/" + PageRatingList + "/2/" + page + "/[-3]", Ann, web).Body);
            Assert.Matches("^\\[\"3\",\"2\",\"\\d+\"\\]$", Call("getaverage/" + PageRatingList + "/" + page, Ann, web).Body);
            Assert.Equal("True", FrontEnd.Shell(@"new SPSite(""{url}" + web + @""").OpenWeb().Lists[""PageRating""].Hidden"));
            Assert.Contains("« Fine page » <i>by contoso\\\\joe<\\/i>|", Call("getcomments/" + PageRatingList + "/" + page + "/x.gif", Ann, web).Body);
            Assert.Equal(HttpStatusCode.InternalServerError, Call("deletecomment/" + PageRatingList + "/contoso[[[]]]joe/" + page, Ann, web).Status);
            Assert.Equal(HttpStatusCode.OK, Call("deletecomment/" + PageRatingList + "/contoso[[[]]]joe/" + page, Joe, web).Status);
            Assert.Equal("[]", Call("getcomments/" + PageRatingList + "/" + page + "/x.gif", Joe, web).Body);
            Assert.Equal("{\"RatingAverage\":3,\"RatingCount\":2}", Call("setvote/" + PageRatingList + "/0/" + page + "/Saved%20with%20the%20icon", Joe, web).Body);
            Assert.Equal("{\"RatingAverage\":3,\"RatingCount\":2}", Call("setvote/" + PageRatingList + "/0/" + page + "/Not%20rated", Mod, web).Body);
            Assert.Contains("« Saved with the icon » <i>by contoso\\\\joe<\\/i>|", Call("getcomments/" + PageRatingList + "/" + page + "/x.gif", Joe, web).Body);
            Assert.Equal(HttpStatusCode.InternalServerError, Call("setvoteanon/max]^]example.com/" + PageRatingList + "/5/" + page + "/[-3]", null, web).Status);
            FrontEnd.Shell(@"new SPSite(""{url}" + web + @""").OpenWeb().Features.Add(new Guid(""97c2f588-eb2b-46da-9eed-b5c5cecc2f01""));");
            Assert.Equal(HttpStatusCode.InternalServerError, Call("setvoteanon/contoso[[[]]]joe/" + PageRatingList + "/1/" + page + "/[-3]", null, web).Status);
            Assert.Equal(HttpStatusCode.OK, Call("setvoteanon/o'brien]^]example.com/" + PageRatingList + "/5/" + page + "/Hi", null, web).Status);
            string comments = Call("getcomments/" + PageRatingList + "/" + page + "/x.gif", Mod, web).Body;
            Assert.Contains("« Saved with the icon » <i>by contoso\\\\joe<\\/i>|", comments);
            Assert.Contains("'o\\\\u0027brien]^]example.com'", comments);
        }

        [Fact]
        public void CommentsAwaitingApprovalShowToModeratorsAndAuthorsUntilApproved()
        {
            string page = "[|]moderated.aspx";
            FrontEnd.Shell(@"var web = new SPSite(""{url}"").OpenWeb(); web.EnsureUser(""contoso\\mod"");
                web.Properties[""RatingValidationAreas""] = ""pages""; web.Properties[""RatingModerators""] = ""contoso\\mod""; web.Properties.Update();");
            try
            {
                Call("setvote/" + PageRatingList + "/5/" + page + "/Awaiting", Ann);
                string comments = "getcomments/" + PageRatingList + "/" + page + "/x.gif";
                Assert.Equal("[]", Call(comments, Joe).Body);
                Assert.Contains("CommentNotApproved\\\">« Awaiting »", Call(comments, Ann).Body);
                Assert.Contains("CommentNotApproved\\\">« Awaiting »", Call(comments, Mod).Body);
                string id = Regex.Match(Call("getaverage/" + PageRatingList + "/" + page, Joe).Body, "\"(\\d+)\"\\]").Groups[1].Value;
                Assert.Equal(HttpStatusCode.InternalServerError, Call("approvecomment/" + PageRatingList + "/contoso[[[]]]ann/" + id, Joe).Status);
                System.Func<string> voteDate = () => Regex.Match(FrontEnd.Shell(@"new SPSite(""{url}"").OpenWeb().Lists[""PageRating""].GetItemById(" + id + @")[""RateStorage""]"), "<VoteDate>(.*)</VoteDate>").Value;
                string voted = voteDate();
                Assert.Equal(HttpStatusCode.OK, Call("approvecomment/" + PageRatingList + "/contoso[[[]]]ann/" + id, Mod).Status);
                Assert.Contains("prcomment\\\">« Awaiting »", Call(comments, Joe).Body);
                Assert.Equal(voted, voteDate());
            }
            finally
            {
                FrontEnd.Shell(@"var web = new SPSite(""{url}"").OpenWeb(); web.Properties[""RatingValidationAreas""] = """"; web.Properties.Update();");
            }
        }

        [Fact]
        public void ThePageRatingWrapperAndTheRatingControlShowTheirRatings()
        {
            string list = FrontEnd.Shell(@"var web = new SPSite(""{url}"").OpenWeb();
                web.RootFolder.Files.Add(""ratedpage.aspx"", System.Text.Encoding.UTF8.GetBytes(""<%@ Page Language=\""C#\"" MasterPageFile=\""~masterurl/default.master\"" Inherits=\""Microsoft.SharePoint.WebPartPages.WebPartPage\"" %>""
                    + ""<%@ Register Tagprefix=\""Rating\"" Namespace=\""RenleDor.WebControls\"" Assembly=\""RenleDor.SPRating\"" %>""
                    + ""<asp:Content ContentPlaceHolderId=\""PlaceHolderMain\"" runat=\""server\""><Rating:PageRatingWrapper runat=\""server\"" /><Rating:RatingWebControl runat=\""server\"" /></asp:Content>""));
                var list = web.Lists[web.Lists.Add(""Rated Discussion"", """", SPListTemplateType.DiscussionBoard)];
                list.Fields.Add(web.Site.RootWeb.Fields[new Guid(""3432A932-642A-4ba1-B6F2-884316712535"")]);
                list.Fields.Add(web.Site.RootWeb.Fields[new Guid(""B09C56CD-E2A8-4cc9-940C-2B5DE0CFE3CB"")]);
                var thread = list.Items.Add(list.RootFolder.Url, SPFileSystemObjectType.Folder, ""Thread""); thread[""Title""] = ""Thread""; thread.Update();
                list.ID");
            string page = "/ratedpage.aspx?RootFolder=%2FLists%2FRated%20Discussion%2FThread";
            string body = FrontEnd.Get(page, Joe).Body;
            Assert.Contains("href=\"/_layouts/RenleDor.SPRating/star_rating.css\"", body);
            Assert.Contains("function SetVote(UserName,ListUrl,Vote)", body);
            Assert.Contains("title=\"0 Vote\"><ul name=\"HighLightAnchor\" class=\"star-rating\"><li id=\"HighLight_CurrentRatingPage\" class=\"current-rating\" style=\"width:0px;\">", body);
            Assert.Contains("onclick=\"SetVote('','Lists/PageRating/AllItems.aspx',4);\"", body);
            Assert.Contains("No Rating <a href=\"javascript:window.location= '" + FrontEnd.Url + ItemRating + "?id=1&List=" + list + "&Source=' + window.location\">+Add your own</a>", body);
            Call("setvote/" + PageRatingList + "/4/[|]ratedpage.aspx/[-3]", Joe);
            Rate(ItemRating + "?List=" + list + "&id=1", Joe, "4", "");
            body = FrontEnd.Get(page, Joe).Body;
            Assert.Contains("title=\"1 Vote\"", body);
            Assert.Contains("style=\"width:120px;\"", body);
            Assert.Contains("<img border='0' src='/_layouts/images/RenleDor.SPRating/rating_4.gif'/>", body);
            Assert.Contains(ItemReport + "?id=1&List=" + list, body);
            Assert.Contains("alert('Non-Authenticated Users are not allowed to view ratings.", FrontEnd.Get(page).Body);
            Assert.Contains("<font color='red'>Rating Display Error : ", FrontEnd.Get("/ratedpage.aspx", Joe).Body);
        }

        [Fact]
        public void AnUnapprovedCommentGetsAValidationTaskForTheModerators()
        {
            using (SPSite site = Farm.NewSite())
            {
                SPWeb web = site.RootWeb;
                web.EnsureUser(Mod);
                ModeratorHelper moderators = new ModeratorHelper(web);
                moderators.AddModerators(Mod);
                moderators.AddApprovalTaskListID(web.Lists["Tasks"].ID.ToString());
                using (UserVoteXmlHandler handler = new UserVoteXmlHandler())
                {
                    List<UserVote> votes = handler.UnserializeUserVotes("");
                    handler.SerializeUserVote(web.Url, "LIST", "7", votes, "CONTOSO\\Joe", "Joe", 3, "approved", true, web);
                    Assert.Equal(0, web.Lists["Tasks"].ItemCount);
                    string stored = handler.SerializeUserVote(web.Url, "LIST", "7", votes, Joe, "Joe", 1, "to check", false, web);
                    Assert.Single(handler.UnserializeUserVotes(stored));
                    Assert.Equal(1.0, handler.GetVoteAverage(votes));
                }
                SPListItem task = web.Lists["Tasks"].Items[0];
                Assert.Equal("Joe Rating Comment Validation", task["Title"]);
                Assert.Contains(web.Url + "/_layouts/RenleDor.SPRating/ItemReport.aspx?Id=7&amp;List=LIST&amp;IsDlg=1", (string)task["Body"]);
                Assert.Contains("contoso\\mod", task["AssignedTo"].ToString());
            }
        }

        private const string Reports = "/_layouts/RenleDor.SPRating/", Admin = "contoso\\administrator";

        /// <summary>A new web holding a rated list whose item 1 has 16 votes, and a PageRating list with one voted page; returns the list's id.</summary>
        private static string RatedWeb(string web)
        {
            NewWeb(web.TrimStart('/'));
            return FrontEnd.Shell(@"var web = new SPSite(""{url}" + web + @""").OpenWeb();
                var list = web.Lists[web.Lists.Add(""Reviews"", """", SPListTemplateType.GenericList)];
                var item = list.Items.Add(); item[""Title""] = ""Book"";
                item[""ContentTypeId""] = list.ContentTypes.Add(web.Site.RootWeb.ContentTypes[new SPContentTypeId(""0x0100BC41BF680EF9457eBC4C556FB9BFD436"")]).Id.ToString();
                var handler = new RenleDor.Helpers.UserVoteXmlHandler(); var votes = new List<RenleDor.Helpers.UserVote>(); string stored = null;
                for (int i = 1; i <= 16; i++) stored = handler.SerializeUserVote("""", """", """", votes, ""contoso\\u"" + i, ""User "" + i, (uint)(i % 5 + 1), i == 1 ? ""First!"" : """", true, null);
                item[""RateStorage""] = stored; item[""RateValue""] = ""(3)- 16 Vote""; item.Update();
                RenleDor.Helpers.PageRatingHelper.CreateList(web, null);
                var page = web.Lists[""PageRating""].Items.Add(); page[""Title""] = ""/reports/home.aspx""; page[""RateStorage""] = handler.SerializeUserVote("""", """", """", new RenleDor.Helpers.UserVote(""contoso\\joe"", ""Joe"", 4, ""Nice page"", true), null);
                page[""RateValue""] = ""(4)- 1 Vote""; page.Update();
                list.ID");
        }

        private static int Votes(string body) { return Regex.Matches(body, "<td>\\(contoso\\\\u\\d+\\)-User \\d+</td>").Count; }

        [Fact]
        public void TheRatingReportsShowTheVotesOfTheirScopeFifteenToAPageAndExportThem()
        {
            string web = "/reports", list = RatedWeb(web);
            string body = FrontEnd.Get(web + Reports + "WebRatingReport.aspx", Admin).Body;
            Assert.Equal(15, Votes(body));
            Assert.Contains("<td>Reviews</td><td>Book</td><td>(contoso\\u1)-User 1</td>", body);
            Assert.Contains("<td>Low</td><td>First!</td>", body);
            Assert.Contains("Page$2", body);
            Assert.Contains("<td>reports/Lists/Reviews</td><td>Book</td><td>(contoso\\u2)-User 2</td>", FrontEnd.Get(Reports + "SiteRatingReport.aspx", Admin).Body);
            Assert.Contains("<td>/reports/home.aspx</td><td>(contoso\\joe)-Joe</td>", FrontEnd.Get(web + Reports + "PageRatingReport.aspx", Admin).Body);
            Assert.Equal(HttpStatusCode.Forbidden, FrontEnd.Get(web + Reports + "PageRatingReport.aspx", Joe).Status);
            string path = web + Reports + "ListRatingReport.aspx?List=" + list;
            FrontEnd.Reply report = FrontEnd.Get(path, Admin);
            Assert.Equal(15, Votes(report.Body));
            string next = Regex.Match(report.Body, "__doPostBack\\(&#39;([^&]+RatingReportCtrl)&#39;,&#39;Page\\$2").Groups[1].Value;
            Assert.Equal(1, Votes(FrontEnd.PostBack(path, report, new Dictionary<string, string> { { "__EVENTTARGET", next }, { "__EVENTARGUMENT", "Page$2" } }, Admin).Body));
            string export = Regex.Match(report.Body, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\"><img src=\"/_layouts/images/TABGEN.gif\"").Groups[1].Value;
            FrontEnd.Reply csv = FrontEnd.PostBack(path, report, new Dictionary<string, string> { { "__EVENTTARGET", export }, { "__EVENTARGUMENT", "" } }, Admin);
            Assert.Equal("attachment; filename=Ratings.csv", csv.ContentDisposition);
            string[] rows = csv.Body.Trim().Split('\n');
            Assert.Equal(16, rows.Length);
            Assert.StartsWith(FrontEnd.Url + "/reports/Lists/Reviews/1_.000;(contoso\\u1)-User 1;", rows[0]);
            Assert.EndsWith(";Low;First!;", rows[0].TrimEnd());
        }

        [Fact]
        public void TheReportsRefuseUsersWithoutTheirRightAndTellWhyAListHasNone()
        {
            string web = "/privatereports";
            NewWeb(web.TrimStart('/'));
            string[] lists = FrontEnd.Shell(@"var web = new SPSite(""{url}" + web + @""").OpenWeb(); web.BreakRoleInheritance(false);
                Console.Write(web.Lists[""Announcements""].ID + "" "" + web.Lists[""Team Discussion""].ID);").Split(' ');
            foreach (string page in new[] { "WebRatingReport.aspx", "SiteRatingReport.aspx", "ListRatingReport.aspx?List=" + lists[0], "PageRatingReport.aspx" })
            {
                Assert.Equal(HttpStatusCode.Forbidden, FrontEnd.Get(web + Reports + page, Joe).Status);
                Assert.Equal(HttpStatusCode.Unauthorized, FrontEnd.Get(web + Reports + page).Status);
            }
            Assert.Contains("ms-error\">This list holds no rated content type, so it has no rating report.</span>", FrontEnd.Get(web + Reports + "ListRatingReport.aspx?List=" + lists[0], Admin).Body);
            Assert.Contains("ms-error\">A discussion board has no list rating report", FrontEnd.Get(web + Reports + "ListRatingReport.aspx?List=" + lists[1], Admin).Body);
            Assert.Contains("ms-error\">No Ratings</span>", FrontEnd.Get(web + Reports + "PageRatingReport.aspx", Admin).Body);
        }

        [Fact]
        public void TheRatingTemplateMakesARatedTeamSiteWithItsWelcomePage()
        {
            string lists = FrontEnd.Shell(@"var web = new SPSite(""{url}"").RootWeb.Webs.Add(""ratedsite"", ""Rated"", """", 1033, ""RENLEDORRATING#0"", false, false);
                foreach (SPList list in web.Lists) Console.WriteLine(list.Title + ""|"" + string.Join("","", list.ContentTypes.Cast<SPContentType>().Select(c => c.Name))
                    + ""|"" + string.Join("","", list.DefaultView.ViewFields.Cast<string>()) + ""|"" + list.ItemCount);");
            Assert.Contains("Shared Documents|Folder,Document Rating|DocIcon,LinkFilename,Modified,Editor,RateValue,RateComments|0", lists);
            Assert.Contains("Calendar|Folder,Event Rating|LinkTitle,RateValue,RateComments|0", lists);
            Assert.Contains("Links|Folder,Link Rating|LinkTitle,RateValue,RateComments|0", lists);
            Assert.Contains("Team Discussion|Discussion,Folder|LinkTitle|0", lists);
            Assert.Contains("Site Pages|Wiki Page,Folder|DocIcon,LinkFilename,Modified,Editor|2", lists);
            Assert.Equal("/ratedsite/SitePages/Welcome.aspx", new System.Uri(FrontEnd.Get("/ratedsite/", Joe).Location).AbsolutePath);
            string body = FrontEnd.Get("/ratedsite/SitePages/Welcome.aspx", Joe).Body;
            Assert.Contains("<span><span>Welcome to your rated site: rate its pages, documents, events and links.</span></span></h1></td><td><div class=\"ms-WPBody\"", body);
            Assert.Contains("<h3 class=\"ms-WPTitle\">Rate This Page</h3>", body);
            Assert.Contains("href=\"/_layouts/RenleDor.SPRating/medium_rating.css\"", body);
            Assert.Contains("indexOf('There are no comments on this page yet.')", body);
            Assert.Contains("<h3 class=\"ms-WPTitle\">Shows Ratings At-A-Glance In Real-Time</h3>", body);
            FrontEnd.Shell(@"var web = new SPSite(""{url}/ratedsite"").OpenWeb(); web.RootFolder.Files.Add(""post.aspx"", web.GetFile(""default.aspx"").OpenBinary());
                web.GetLimitedWebPartManager(""post.aspx"", PersonalizationScope.Shared).AddWebPart(new RenleDor.WebParts.PageRatingWebPart { UrlBehavior = true }, ""Left"", 0);");
            Assert.Contains("[|]ratedsite[|]post.aspx?ID=1\\u0027'+'/' + Comment", FrontEnd.Get("/ratedsite/post.aspx?ID=1%27", Joe).Body);
        }

        [Fact]
        public void TheShowRatingsWebPartListsTheRatedItemsOfItsScopeBestFirst()
        {
            string web = "/showratings", list = RatedWeb(web);
            string other = NewList(web, "Others", true);
            FrontEnd.Shell(@"var web = new SPSite(""{url}" + web + @""").OpenWeb(); var item = web.Lists[new Guid(""" + other + @""")].GetItemById(1);
                item[""RateValue""] = ""(5)- 1 Vote""; item.Update();
                web.RootFolder.Files.Add(""glance.aspx"", web.GetFile(""default.aspx"").OpenBinary());
                web.GetLimitedWebPartManager(""glance.aspx"", PersonalizationScope.Shared).AddWebPart(new RenleDor.WebParts.ShowRatingsWebPart { Title = ""Glance"", ShowSite = true }, ""Left"", 0);");
            string body = FrontEnd.Get(web + "/glance.aspx", Joe).Body;
            body = body.Substring(body.IndexOf("<h3 class=\"ms-WPTitle\">Glance</h3>"));
            Assert.Contains("<th class=\"ms-vh2\">Web Title</th><th class=\"ms-vh2\">List/Library Name</th><th class=\"ms-vh2\">Title</th><th class=\"ms-vh2\">Score-Users</th>", body);
            int best = body.IndexOf(">Others</a>"), next = body.IndexOf(">Reviews</a>");
            Assert.True(best > 0 && next > best);
            Assert.Contains("<a href=\"" + FrontEnd.Url + web + "/_layouts/RenleDor.SPRating/ItemReport.aspx?List=" + list + "&Id=1\">Book</a>", body);
            Assert.Contains("<img border=\"0\" src=\"/_layouts/images/RenleDor.SPRating/rating_3.gif\"/></a> (3)- 16 Vote", body);
            Assert.DoesNotContain("No Ratings", body);
        }

        [Fact]
        public void ARatingColumnRendersWithTheRatingStylesheet()
        {
            FrontEnd.Shell(@"var web = new SPSite(""{url}"").OpenWeb(); var list = web.Lists[web.Lists.Add(""Scored"", """", SPListTemplateType.GenericList)];
                list.Fields.Add(list.Fields.CreateNewField(""SPRatingField"", ""Score""));
                var item = list.Items.Add(); item[""Title""] = ""A""; item[""Score""] = ""(4)- 1 Vote""; item.Update();");
            string link = "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + FrontEnd.Url + "/_layouts/RenleDor.SPRating/ministar_rating.css\"/>";
            Assert.Contains(link, FrontEnd.Get("/Lists/Scored/NewForm.aspx", Joe).Body);
            string shown = FrontEnd.Get("/Lists/Scored/DispForm.aspx?ID=1", Joe).Body;
            Assert.Contains(link, shown);
            Assert.Contains("(4)- 1 Vote", shown);
        }

        private static readonly System.Guid RatingFeature = new System.Guid("593ee132-558f-4bf9-82b9-f862fbd28e79");

        [Fact]
        public void BlogRatingRatesThePostsOfABlogOnly()
        {
            System.Guid blogRating = new System.Guid("693db622-9fa9-4aa1-b2ff-e54732d61652");
            using (SPSite team = Farm.NewSite())
            {
                System.ApplicationException refused = Assert.Throws<System.ApplicationException>(() => team.RootWeb.Features.Add(blogRating));
                Assert.Equal("Your site is either missing blog list templates or does not have the required components installed.", refused.Message);
                Assert.Null(team.RootWeb.Features[blogRating]);
            }
            using (SPSite site = Farm.NewSite("BLOG#0"))
            {
                site.Features.Add(RatingFeature);
                SPWeb blog = site.RootWeb;
                blog.Features.Add(blogRating);
                SPList posts = blog.Lists["Posts"];
                Assert.True(posts.Fields.ContainsField("RateValue") && posts.Fields.ContainsField("RateStorage"));
                string[] pages = { "default.aspx", "Lists/Posts/Post.aspx", "Lists/Posts/Date.aspx", "Lists/Categories/Category.aspx" };
                foreach (string page in pages)
                {
                    SPView view = posts.Views.Cast<SPView>().Single(v => v.Url == page);
                    Assert.Contains("RateValue", view.ViewFields.Cast<string>());
                    Assert.Equal("RenleDor_RatingBlog.xsl", view.XslLink);
                }
                Assert.Null(posts.DefaultView.XslLink);
                blog.Features.Remove(blogRating);
                Assert.False(posts.Fields.ContainsField("RateValue") || posts.Fields.ContainsField("RateStorage"));
                foreach (SPView view in blog.Lists["Posts"].Views.Cast<SPView>().Where(v => pages.Contains(v.Url)))
                {
                    Assert.DoesNotContain("RateValue", view.ViewFields.Cast<string>());
                    Assert.Equal("blog.xsl", view.XslLink);
                }
            }
        }

        [Fact]
        public void DeactivatingPageRatingDeletesThePageRatingListOfEveryWeb()
        {
            System.Guid pageRating = new System.Guid("cddfe849-2593-40a2-bb38-42595cb1a2ca");
            using (SPSite site = Farm.NewSite())
            {
                site.Features.Add(RatingFeature);
                site.Features.Add(pageRating);
                SPWeb sub = site.RootWeb.Webs.Add("sub", "Sub", "", 1033, "STS#0", false, false);
                foreach (SPWeb web in new[] { site.RootWeb, sub }) Assert.True(PageRatingHelper.CreateList(web, null));
                Assert.NotNull(sub.Lists.TryGetList("PageRating"));
                site.Features.Remove(pageRating);
                Assert.Null(site.RootWeb.Lists.TryGetList("PageRating"));
                Assert.Null(sub.Lists.TryGetList("PageRating"));
            }
        }
    }
}
