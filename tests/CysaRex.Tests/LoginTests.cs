using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using Xunit;

namespace CysaRex.Tests
{
    public class LoginTests : IClassFixture<ClientOnServer>
    {
        private readonly ClientOnServer m_client;

        public LoginTests(ClientOnServer client)
        {
            m_client = client;
            // The org chart file goes under the user's local data folder: here the fixture's.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", client.Dir);
            DataBase.Dir = Path.Combine(client.Dir, Constant.SQLITE_PATH);
            Directory.CreateDirectory(DataBase.Dir);
        }

        /// <summary>
        /// LoginForm's worker up to the main window: the protocol check (its address is read from
        /// baseinfo.xml, which points at this fixture's server) and the login.
        /// </summary>
        internal static Dictionary<string, string> SignIn(ClientOnServer client, string loginId, string passwd)
        {
            FieldInfo cachedUrl = typeof(GetProtocolCheckRequest).GetField("protocolcheckUrl", BindingFlags.NonPublic | BindingFlags.Static);
            var dic = new Dictionary<string, string> { ["loginId"] = loginId, ["passwd"] = passwd };
            cachedUrl.SetValue(null, null);
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            // The login window asks with no earlier login (another test's may be left).
            typeof(UserInfo).GetField("m_loginInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            GetProtocolCheckRequest.GetProtoclCheck(dic);
            // Other fixtures' servers are on other ports: the address is read again next time.
            cachedUrl.SetValue(null, null);
            LoginRequest.SetLogin(dic);
            return dic;
        }

        [Fact]
        public void TheLoginsRequestsGiveTheMainWindowWhatItDraws()
        {
            SettingInfo.AppSettingInfo.BASIC_PROFILE_ACTIVE = false;
            Dictionary<string, string> dic = SignIn(m_client, "kim", "kim1234");
            // The org chart's "Chat" item (OrgControl.itemChat_Click) opens chats with it on.
            Assert.True(SettingInfo.AppSettingInfo.BASIC_PROFILE_ACTIVE);
            var returnObj = new Dictionary<string, object>();

            // The rest of LoginForm's worker, in its order (the room lists' rows are views that do
            // not load here); LoginForm and MainTab.DrawData read these keys.
            MainCountRequest.SetMainCount(dic, returnObj, true);
            MsgMenuVerRequest.SetMsgMenuVer(dic, returnObj);
            MyGroupListRequest.SetMyGorupList(dic, returnObj);

            Assert.IsType<MainCountResult>(returnObj["mainCntResult"]);
            Assert.IsType<MsgMenuVerResult>(returnObj["msgLinkVerResult"]);
            Assert.IsType<MyGroupListResult>(returnObj["myGroupListResult"]);
        }

        [Fact]
        public void TheCompanysOptionsAllowSavedLoginsAndEachPersonHasTheStepsTheServerAsks()
        {
            SettingInfo.AppSettingInfo.USE_MSG_PW_SAVE_YN = SettingInfo.AppSettingInfo.USE_MSG_AUTO_LOGIN_YN = false;
            SettingInfo.AppSettingInfo.LINK_OPEN_NEW = null;
            SignIn(m_client, "kim", "kim1234");
            // LoginForm enables "save password" and "auto login" by these; Common.SetLink opens links by LINK_OPEN_NEW.
            Assert.True(SettingInfo.AppSettingInfo.USE_MSG_PW_SAVE_YN && SettingInfo.AppSettingInfo.USE_MSG_AUTO_LOGIN_YN);
            Assert.Equal("Y", SettingInfo.AppSettingInfo.LINK_OPEN_NEW);
            Assert.Equal("N", UserInfo.loginInfo.useTwoFactorAuthenticationYn);

            // LoginForm's worker then shows the second step, AuthForm, with qrMap.
            SignIn(m_client, "jung", "jung1234");
            Assert.Equal("Y", UserInfo.loginInfo.useTwoFactorAuthenticationYn);
            using (var auth = new Win_Auth2.AuthForm(UserInfo.loginInfo.qrMap))
                Assert.Contains("device : Jung Yuna's phone", auth.Controls.OfType<Label>().Single().Text);

            // A password to change stops the login; the worker opens the company's site.
            var policy = Assert.Throws<DefaultServiceException>(() => SignIn(m_client, "kang", "kang1234"));
            Assert.Equal("PASSWD_POLICY", policy.ResultCode);
            Assert.Equal(m_client.Server.BaseUrl.TrimEnd('/'), policy.CompDomain);
        }
    }
}
