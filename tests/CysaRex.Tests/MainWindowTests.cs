using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using Xunit;

namespace CysaRex.Tests
{
    public class MainWindowTests : IClassFixture<ClientOnServer>
    {
        private readonly ClientOnServer m_client;

        public MainWindowTests(ClientOnServer client)
        {
            m_client = client;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", client.Dir);
            DataBase.Dir = Path.Combine(client.Dir, Constant.SQLITE_PATH);
            Directory.CreateDirectory(DataBase.Dir);
        }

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

            Assert.False(string.IsNullOrEmpty(first.orgChartDt));
            Assert.Equal(first.orgChartDt, LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME);
            Assert.Contains(Comp.AllCompInfo(), c => c.CompSeq == "1000");
            // The stored date goes with the next ask, as MainForm's count refresh sends it.
            Assert.Equal(string.Empty, MainCount(false).orgChartDt);

            // Favourites and personal groups live in the org file: a new file keeps them, once.
            Fav.FavCreate(new List<Fav> { new Fav { EmpSeq = "100", FavEmpSeq = "101" } });
            MyGrp.ImportMyGrp(new List<MyGrp> { new MyGrp { EmpSeq = "100", GrpSeq = "g1", GrpName = "lunch", OrderNum = "1" } });
            MyGrpMap.ImportMyGrpMap(new List<MyGrpMap> { new MyGrpMap { GrpSeq = "g1", EmpSeq = "102", DeptSeq = "11" } });
            LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME = string.Empty;
            Assert.False(string.IsNullOrEmpty(MainCount(true).orgChartDt));
            Assert.Equal("101", Fav.FavInfo("100").Single().FavEmpSeq);
            Assert.Equal("lunch", MyGrp.AllMyGrpInfo("100").Single().GrpName);
            Assert.Equal("102", MyGrpMap.AllMyGrpMapInfo(new List<string> { "g1" }).Single().EmpSeq);
        }

        [Fact]
        public void TheMenuLinksAndALinksSignOnTokenAreAskedAsTheMenuAsksThem()
        {
            LoginTests.SignIn(m_client, "kim", "kim1234");

            var menu = new Dictionary<string, object>();
            MsgMenuListRequest.SetMsgMenuList(new Dictionary<string, string>(), menu);
            // No links: MainForm.SetMenuList hides the link bar and the top buttons.
            Assert.Empty(((MsgMenuListResult)menu["msgLinkListResult"]).linkList);

            var token = new Dictionary<string, object>();
            var param = new Dictionary<string, string> { ["langCode"] = UserInfo.loginInfo.nativeLangCode, ["linkType"] = "L", ["lSeq"] = "7" };
            Assert.True(MsgLinkTokenRequest.SetMsgLinkToken(param, token));
            var result = (MsgLinkTokenResult)token["msgLinkTokenResult"];
            Assert.Equal("7", result.linkSeq);
            Assert.False(string.IsNullOrEmpty(result.ssoToken));
        }

        [Fact]
        public void MyStateChangeReachesThePeopleWhoLookMeUp()
        {
            LoginTests.SignIn(m_client, "kim", "kim1234");

            // As Common.SendMyState sends the state picked in the info control's menu.
            new ClientInfoUpdateRequest().SetClientInfoUpdate(new Dictionary<string, string> { ["type"] = "state", ["value"] = "3" }, new Dictionary<string, object>());

            LoginTests.SignIn(m_client, "lee", "lee1234");
            var list = m_client.Server.Call("P322", new { empSeqs = new[] { "100" } }, UserInfo.loginInfo.token);
            Assert.Equal("3", (string)list["result"]["ClientInfoList"].Single(c => (string)c["EmpSeq"] == "100")["State"]);
        }
    }
}
