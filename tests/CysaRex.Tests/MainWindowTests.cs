/*
 * Drives the request classes the main window uses against the fixture's server, after a sign-in
 * through LoginTests.SignIn. Each test checks what the window would draw: the main counts and a
 * swapped org chart file, menu links and link tokens, the rolling board, a personnel card and
 * agents, and a state change seen by another user. The shared statics (UserInfo.loginInfo,
 * LastOrgInfo, DataBase.Dir) are set by the constructor and the sign-in, so every test signs in
 * first. OpenLink asks for a sign-on token and downloads the page a browser would open with it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using Xunit;

namespace CysaRex.Tests
{
    /// <summary>
    /// One ClientOnServer, and so one server and data folder, serves every test in this class.
    /// </summary>
    public class MainWindowTests : IClassFixture<ClientOnServer>
    {
        private readonly ClientOnServer m_client;

        public MainWindowTests(ClientOnServer client)
        {
            m_client = client;
            // Points the user's local data folder at the fixture's folder, as LoginTests does, so
            // the org chart file lands there.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", client.Dir);
            DataBase.Dir = Path.Combine(client.Dir, Constant.SQLITE_PATH);
            Directory.CreateDirectory(DataBase.Dir);
        }

        /// <summary>
        /// Sends no parameters. orgDown says whether the counts may bring a new org chart, and the
        /// result is read under "mainCntResult".
        /// </summary>
        private static MainCountResult MainCount(bool orgDown)
        {
            var reVal = new Dictionary<string, object>();
            MainCountRequest.SetMainCount(new Dictionary<string, string>(), reVal, orgDown);
            return (MainCountResult)reVal["mainCntResult"];
        }

        [Fact]
        public void TheMainCountsBringANewOrgChartWhichIsSwappedInKeepingMyGroupsAndAskedForOnlyWhenItChanges()
        {
            LoginTests.SignIn(m_client, "kim", "kim1234");

            MainCountResult first = MainCount(true);

            // The first count with orgDown on brings a chart date, and the download stores it as
            // the last update time.
            Assert.False(string.IsNullOrEmpty(first.orgChartDt));
            Assert.Equal(first.orgChartDt, LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME);
            // Company 1000 is read from the downloaded org file.
            Assert.Contains(Comp.AllCompInfo(), c => c.CompSeq == "1000");
            // Profile.SetProfile of someone not in the org chart: ProfileForResign shows these.
            ResignedEmp left = Emp.SearchResignedEmp(new List<string> { "109" }).Single();
            Assert.Equal(new[] { "Yoon Sejin", "Management-Sales", "2016-09-01", "2023-12-29" }, new[] { left.EmpName, left.PathName, left.JoinDay, left.resignDay });
            // The stored date goes with the next ask, as MainForm's count refresh sends it.
            Assert.Equal(string.Empty, MainCount(false).orgChartDt);

            // Favourites and personal groups live in the org file: a new file keeps them, once.
            Fav.FavCreate(new List<Fav> { new Fav { EmpSeq = "100", FavEmpSeq = "101" } });
            MyGrp.ImportMyGrp(new List<MyGrp> { new MyGrp { EmpSeq = "100", GrpSeq = "g1", GrpName = "lunch", OrderNum = "1" } });
            MyGrpMap.ImportMyGrpMap(new List<MyGrpMap> { new MyGrpMap { GrpSeq = "g1", EmpSeq = "102", DeptSeq = "11" } });
            // Clearing the stored date makes the next count bring the whole chart again, which the
            // following line checks.
            LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME = string.Empty;
            Assert.False(string.IsNullOrEmpty(MainCount(true).orgChartDt));
            // The favourite and group rows written before the swap are in the new file, once each.
            Assert.Equal("101", Fav.FavInfo("100").Single().FavEmpSeq);
            Assert.Equal("lunch", MyGrp.AllMyGrpInfo("100").Single().GrpName);
            Assert.Equal("102", MyGrpMap.AllMyGrpMapInfo(new List<string> { "g1" }).Single().EmpSeq);
        }

        /// <summary>A link token asked as the client asks it (P208), then the page that the browser
        /// opens with it.</summary>
        internal static string OpenLink(Dictionary<string, string> param, string url = null)
        {
            var token = new Dictionary<string, object>();
            // The token is asked in the signed-in user's language.
            param["langCode"] = UserInfo.loginInfo.nativeLangCode;
            Assert.True(MsgLinkTokenRequest.SetMsgLinkToken(param, token));
            string ssoToken = ((MsgLinkTokenResult)token["msgLinkTokenResult"]).ssoToken;
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                return web.DownloadString($"{url ?? UserInfo.loginInfo.compDomain + "/gw/MsgLogOn.do"}?linkType={param["linkType"]}&ssoToken={ssoToken}&groupSeq={UserInfo.loginInfo.groupSeq}");
        }

        [Fact]
        public void TheMenuLinksAndALinksSignOnTokenAreAskedAsTheMenuAsksThem()
        {
            LoginTests.SignIn(m_client, "kim", "kim1234");

            var menu = new Dictionary<string, object>();
            MsgMenuVerRequest.SetMsgMenuVer(new Dictionary<string, string>(), menu);
            MsgMenuListRequest.SetMsgMenuList(new Dictionary<string, string>(), menu);
            // Version 3 is what this fixture's server answers.
            Assert.Equal(3, ((MsgMenuVerResult)menu["msgLinkVerResult"]).linkVersion);
            List<MsgMenuLink> links = ((MsgMenuListResult)menu["msgLinkListResult"]).linkList;
            // MainForm.SetMenuList: the top links by target for InfoControl (approval with its
            // sublinks, stored as "eap1".. by InsertLinkData), the left ones with an icon for
            // MenuControl; MenuLinkInfo's flags by target.
            Assert.Contains(links, l => l.linkPosition == "T" && l.msgTarget == "mail");
            Assert.Contains(links, l => l.msgTarget == "manual");
            MsgMenuLink approval = links.Single(l => l.linkPosition == "T" && l.msgTarget == "eap");
            Assert.True(approval.subCnt == 2 && approval.subLinkList.All(l => l.linkPosition == "T" && l.msgTarget == "eap"));
            // A left link with an icon that posts attendance (kind "A", parameter "1").
            MsgMenuLink attend = links.Single(l => l.linkPosition == "L" && l.msgTarget == "attend1" && l.linkKind == "A" && l.linkParam == "1" && l.iconPath != "");
            // A link without a name map, or without a name in the user's language, keeps the name it came with.
            var unnamed = JsonConvert.DeserializeObject<MsgMenuListResponse>("{\"result\":{\"linkList\":[{\"linkNativeNm\":\"A\",\"linkNm\":null},{\"linkNativeNm\":\"B\",\"linkNm\":{\"zz\":\"C\"}}]}}");
            // Link A has no name map and B has none in the user's language, so both keep
            // linkNativeNm.
            Assert.Equal(new[] { "A", "B" }, unnamed.result.linkList.Select(l => l.linkNativeNm));

            // InfoControl.StartLink opens the sublink's page; MenuControl.Btn_Click sends the
            // attendance with its token and shows the answer's message.
            Assert.Contains(approval.subLinkList[0].linkNativeNm, OpenLink(new Dictionary<string, string> { ["linkType"] = "L", ["lSeq"] = approval.subLinkList[0].linkSeq }));
            // The attendance URL is the link's own domain plus its target, and the answer is JSON.
            var come = JsonConvert.DeserializeObject<ComeLeaveResult>(OpenLink(new Dictionary<string, string> { ["linkType"] = "L", ["lSeq"] = attend.linkSeq }, attend.compDomain + attend.targetUrl));
            Assert.Equal("SUCCESS", come.resultCode);
            Assert.Contains("Kim Minsu", come.resultMessage);
        }

        [Fact]
        public void TheBoardRollsTheCompanysItemsAndAnItemOpensItsPage()
        {
            LoginTests.SignIn(m_client, "kim", "kim1234");
            // The sign-in sets this company option, and the board rolls only when it is on.
            Assert.True(OptionInfo.UseBDRolling);

            // RollingBoardCtrl.SetBoardList, then SetLink of the item shown.
            BoardObject item = new BoardListRequest(UserInfo.loginInfo.compDomain + "/gw/msg/MsgBoardList.do").SendRequest().result[1];
            // The item's fields go as the link parameters. The page opened with the token shows
            // the item's title.
            Assert.Contains(item.artTitle, OpenLink(new Dictionary<string, string>
            {
                ["linkType"] = "A", ["lSeq"] = item.lSeq, ["eventType"] = item.eventType, ["eventSubType"] = item.eventSubType,
                ["seq"] = item.seq, ["subSeq"] = item.subSeq, ["urlPath"] = item.urlPath
            }));
        }

        [Fact]
        public void APersonnelCardAndTheAgentsComeFromTheServer()
        {
            LoginTests.SignIn(m_client, "kim", "kim1234");

            // Profile.SetProf asks for the card; btnPersonalInfo_Click opens its page.
            PersonalInfoResult Card(string empSeq)
            {
                var reVal = new Dictionary<string, object>();
                // The card answer is stored under "PersonnellCardInfoResult".
                new SearchPersonnelCardInfoRequest().SetCheckPersonalInfo(new Dictionary<string, string> { ["targetEmpSeq"] = empSeq }, reVal);
                return (PersonalInfoResult)reVal["PersonnellCardInfoResult"];
            }
            // Person 101 has no card registered.
            Assert.Equal("N", Card("101").cardRegYn);
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                Assert.Contains("Head of Management", web.DownloadString(Card("100").filePath));

            Result agents = null;
            // The list is written through the ref argument rather than returned.
            AgentListRequest.SetAgentList(ref agents);
            Assert.Equal("101", agents.agentList.Single()["empSeq"]);
        }

        [Fact]
        public void MyStateChangeReachesThePeopleWhoLookMeUp()
        {
            LoginTests.SignIn(m_client, "kim", "kim1234");

            // As Common.SendMyState sends the state picked in the info control's menu.
            new ClientInfoUpdateRequest().SetClientInfoUpdate(new Dictionary<string, string> { ["type"] = "state", ["value"] = "3" }, new Dictionary<string, object>());

            // Signs in as another user, so the next lookup reads person 100's state as someone
            // else sees it.
            LoginTests.SignIn(m_client, "lee", "lee1234");
            // Calls P322 directly with lee's token to look up person 100.
            var list = m_client.Server.Call("P322", new { empSeqs = new[] { "100" } }, UserInfo.loginInfo.token);
            Assert.Equal("3", (string)list["result"]["ClientInfoList"].Single(c => (string)c["EmpSeq"] == "100")["State"]);
        }
    }
}
