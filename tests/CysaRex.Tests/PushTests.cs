/*
 * Checks the pushes the server sends over MQTT after chat and post requests, the notice popup, and
 * the notify-status answers. Connect opens a PushReceiver from a login answer, Collect gathers its
 * pushes into a list under a lock, and Next blocks until a push of a given type is there and takes
 * it out. Tests call Collect before the request that should cause the push. The asserts on senders
 * and receivers show that Kim has empSeq 100 and Lee has 101.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BizboxA.PushMqtt;
using BizboxA.PushMqtt.PushModel;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Main;
using CysaRex.Notify;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CysaRex.Tests
{
    public class PushTests
    {
        /// <summary>Connects the way MainForm.LoginComplete does, from the login answer.</summary>
        internal static PushReceiver Connect(JObject login)
        {
            // The port arrives as a string and goes through int.Parse. connId joins groupSeq,
            // empSeq, app type 13 and the server's currentTime with a new Guid, so two connections
            // of one user still get different ids.
            JToken result = login["result"];
            MqttInfo mqttInfo = result["mqttInfo"].ToObject<MqttInfo>();
            return new PushReceiver(mqttInfo.ip, int.Parse(mqttInfo.port), new Options
            {
                groupSeq = (string)result["groupSeq"],
                empSeq = (string)result["empSeq"],
                appType = "13",
                connId = string.Format("{0}|{1}|13|{2}|{3}", result["groupSeq"], result["empSeq"], result["currentTime"], Guid.NewGuid()),
                id = mqttInfo.id,
                password = mqttInfo.password,
                authYn = mqttInfo.authYn,
                encryptionKey = mqttInfo.encryptionKey,
                encryptionVer = mqttInfo.encryptionVer,
                encryptionYn = mqttInfo.encryptionYn,
                sslYn = mqttInfo.sslYn
            });
        }

        /// <summary>Takes the first push of the type out of those received, waiting for it.</summary>
        internal static PushData Next(List<PushData> pushes, string type)
        {
            // Monitor.Wait releases the lock for up to five seconds so Collect's handler can add a
            // push. It returns false on timeout, which fails the test and names the type. The loop
            // checks again because PulseAll fires for every push, including pushes of other types.
            // Removing the push found means a later Next for the same type waits for a new one.
            lock (pushes)
            {
                PushData push;
                while ((push = pushes.Find(p => p.type == type)) == null)
                    Assert.True(Monitor.Wait(pushes, 5000), "no push " + type + " arrived");
                pushes.Remove(push);
                return push;
            }
        }

        internal static List<PushData> Collect(PushReceiver receiver)
        {
            var pushes = new List<PushData>();
            // The handler may run on another thread. It adds each push under the same lock Next
            // waits on and wakes Next with PulseAll. Pushes that arrive before Next is called stay
            // in the list.
            receiver.ReceivePush += (s, e) =>
            {
                lock (pushes)
                {
                    pushes.Add(e.receiveData);
                    Monitor.PulseAll(pushes);
                }
            };
            return pushes;
        }

        [Fact]
        public void ChatSentByOneUserReachesTheOtherAsRefreshChatRoomAndNotice()
        {
            using (var server = new StubServer())
            {
                string kim = (string)server.Call("P076", new { loginId = "kim", passwd = "kim1234" })["result"]["token"];
                PushReceiver receiver = Connect(server.Call("P076", new { loginId = "lee", passwd = "lee1234" }));
                List<PushData> pushes = Collect(receiver);
                Assert.True(receiver.IsConnected());

                // When Kim opens a type "2" room with Lee (101), Lee gets push 004 carrying the
                // new roomId. The chat then brings 003 with subType "1", the chatId and Kim's
                // empSeq 100, plus a 001 TALK notice.
                string roomId = (string)server.Call("P078", new { roomType = "2", projectId = "", roomTitle = "", receiver = new[] { new { empSeq = "101" } } }, kim)["result"]["roomId"];
                Assert.Equal(roomId, Next(pushes, "004").ToRefreshChatRoomList().roomId);
                string chatId = (string)server.Call("P079", new { roomId, content = "hello", contentType = "0" }, kim)["result"]["chatId"];

                var refresh = Next(pushes, "003").ToRefreshChatRoom();
                Assert.Equal("1", refresh.subType);
                Assert.Equal(roomId, refresh.roomId);
                Assert.Equal(chatId, refresh.chatId);
                Assert.Equal("100", refresh.empSeq);
                var notice = Next(pushes, "001").ToNotice();
                Assert.Equal("TALK", notice.eventType);
                Assert.Equal("100", notice.sender.empSeq);
                Assert.Equal(roomId, notice.data["roomId"]);
                // Common.NoticeOpen opens the room of a notice only from list "A" or "B".
                Assert.Equal("A", notice.data["roomType"]);
                // The notice's content is keyed by language, and the receiver entry for 101 gives
                // the key to read.
                Assert.Equal("hello", notice.content[notice.receiver["101"].lang]);
                receiver.Disconnect();
                Assert.False(receiver.IsConnected());
            }
        }

        [Fact]
        public void AChatsNoticeShowsInTheNotifyPopupWithItsTitleAndText()
        {
            TestDisplay.Ensure();
            using (var server = new StubServer())
            {
                string kim = (string)server.Call("P076", new { loginId = "kim", passwd = "kim1234" })["result"]["token"];
                JObject login = server.Call("P076", new { loginId = "lee", passwd = "lee1234" });
                // Lee is made the program's logged-in user before the notice is shown.
                UserInfo.loginInfo = login["result"].ToObject<LoginResult>();
                PushReceiver receiver = Connect(login);
                List<PushData> pushes = Collect(receiver);
                string roomId = (string)server.Call("P078", new { roomType = "2", projectId = "", roomTitle = "", receiver = new[] { new { empSeq = "101" } } }, kim)["result"]["roomId"];
                server.Call("P079", new { roomId, content = "lunch at noon?", contentType = "0" }, kim);
                // As MainForm's push handler takes 001 and Common shows the notice.
                Notice notice = Next(pushes, "001").ToNotice();
                receiver.Disconnect();
                // The close button's images load from the program folder by their Windows paths.
                typeof(Program).GetProperty("Dir").SetValue(null, AppDomain.CurrentDomain.BaseDirectory);
                // Program.Dir and the blue theme are set after the push is taken but before
                // RefNoticeNotifyForm builds the window. The top panel colour 223,236,247 checked
                // below comes with this theme.
                SettingInfo.AppSettingInfo = new SettingInfo { SELECT_THEME = "blue" };

                Common.RefNoticeNotifyForm(notice, null);
                // Single fails unless exactly one NotifyForm is open. DoEvents runs the queued
                // window messages before the form is checked. The label holds the sender's name, a
                // CRLF, then the chat text.
                using (NotifyForm shown = Application.OpenForms.OfType<NotifyForm>().Single())
                {
                    Application.DoEvents();
                    Assert.True(shown.Visible);
                    Assert.Equal("Kim Minsu\r\nlunch at noon?", shown.Controls.OfType<Label>().Single().Text);
                    Assert.Equal(Color.FromArgb(223, 236, 247), shown.Controls.Find("panelTop", true).Single().BackColor);
                    Assert.NotNull(shown.Controls.Find("imgBtnClose", true).Single().Controls.OfType<PictureBox>().Single().Image);
                }
            }
        }

        [Fact]
        public void OtherNoticesGetTheirWindowAtSetNotifysSecondAsk()
        {
            // MainForm.SetNotify asks twice and shows a window when the second answer is the one
            // its case waits for.
            SettingInfo.AppSettingInfo = new SettingInfo { ALARM_ENABLE_POST = false };
            OptionInfo.UseMessage = true;
            // Post alarm off with messages on gives MacOFFUserON, then UserON. Alarm on with
            // messages off gives MacONUserOFF, then UserOFF. Both on gives MacONUserON twice.
            // GetCheckStatus keeps static state between calls, so each assert makes both asks
            // inside one array.
            Assert.Equal(new[] { CheckStatus.MacOFFUserON, CheckStatus.UserON }, new[] { OptionInfo.GetCheckStatus(), OptionInfo.GetCheckStatus() });
            SettingInfo.AppSettingInfo.ALARM_ENABLE_POST = true;
            OptionInfo.UseMessage = false;
            Assert.Equal(new[] { CheckStatus.MacONUserOFF, CheckStatus.UserOFF }, new[] { OptionInfo.GetCheckStatus(), OptionInfo.GetCheckStatus() });
            OptionInfo.UseMessage = true;
            Assert.Equal(new[] { CheckStatus.MacONUserON, CheckStatus.MacONUserON }, new[] { OptionInfo.GetCheckStatus(), OptionInfo.GetCheckStatus() });
            // The setting changed between the two asks: the next notice's pair starts afresh.
            OptionInfo.UseMessage = false;
            // Messages are off for the first ask and on for the second. The third ask, with
            // messages off again, answers MacONUserOFF, just as a first ask would.
            OptionInfo.GetCheckStatus();
            OptionInfo.UseMessage = true;
            OptionInfo.GetCheckStatus();
            OptionInfo.UseMessage = false;
            Assert.Equal(CheckStatus.MacONUserOFF, OptionInfo.GetCheckStatus());
        }

        [Fact]
        public void APostSentWithAReceiptIsConfirmedToItsSenderWhenRead()
        {
            using (var server = new StubServer())
            {
                // Kim connects so he can receive the receipt. P247 sends Lee (101) a post with
                // receiptYn "Y". Lee's P246 detail call counts as reading it and brings Kim a 006
                // push with the msgId and reader 101.
                JObject login = server.Call("P076", new { loginId = "kim", passwd = "kim1234" });
                PushReceiver kim = Connect(login);
                List<PushData> pushes = Collect(kim);
                string lee = (string)server.Call("P076", new { loginId = "lee", passwd = "lee1234" })["result"]["token"];
                string msgId = (string)server.Call("P247", new { recvEmpSeq = new[] { "101" }, content = "read me", receiptYn = "Y" }, (string)login["result"]["token"])["result"]["msgId"];

                server.Call("P246", new { msgId, msgType = "2", passWord = "" }, lee);

                // MainForm shows it as "(reader) has read the post" (NotifyForm).
                var read = Next(pushes, "006").ToCheckPostReceive();
                Assert.Equal(new[] { msgId, "101" }, new[] { read.msgId, read.empSeq });
                kim.Disconnect();
            }
        }
    }
}
