using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service.RequestService;
using Xunit;

namespace CysaRex.Tests
{
    /// <summary>
    /// The settings window's save, through the code it calls: its controls host WPF parts
    /// (ElementHost) and do not load here.
    /// </summary>
    [Collection("server")]
    public class SettingsTests : IDisposable
    {
        public SettingsTests(ClientOnServer client)
        {
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            DataBase.Dir = Path.Combine(client.Dir, "settings_" + Guid.NewGuid().ToString("N"));
            SettingInfo.AppSettingInfo = null;
            typeof(UserInfo).GetField("m_loginInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            SettingInfo.AppSettingInfo = null;
        }

        [Fact]
        public void APickedMessageFontSizeIsSavedAndTakenUpAtTheNextLogin()
        {
            var dic = new Dictionary<string, string> { { "loginId", "kim" }, { "passwd", "kim1234" } };
            GetProtocolCheckRequest.GetProtoclCheck(dic);
            LoginRequest.SetLogin(dic);

            // The font size pickers (MsgFontSizeSettingControl, the post box's and post windows' buttons)
            // set the option; the settings window's opener, or the picker itself, then stores the settings.
            OptionInfo.MsgFontSize = 20;
            DataBase.DbInsert("ENVIRONMENT_SETTING", DbSelect.Setting);

            // The next start: settings read afresh, and the login applies the options.
            SettingInfo.AppSettingInfo = null;
            typeof(OptionInfo).GetField("m_msgFontSize", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 12);
            OptionInfo.CheckOptions();

            Assert.Equal(20, OptionInfo.MsgFontSize);
        }
    }
}
