using System;
using System.Collections.Concurrent;
using System.Threading;
using BizboxA.PushMqtt;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CysaRex.Tests
{
    public class PushTests
    {
        /// <summary>Connects the way MainForm.LoginComplete does, from the login answer.</summary>
        private static PushReceiver Connect(JObject login)
        {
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

        [Fact]
        public void ChatSentByOneUserReachesTheOtherAsRefreshChatRoom()
        {
            using (var server = new StubServer())
            {
                JObject kim = server.Call("P076", new { loginId = "kim", passwd = "kim1234" });
                JObject lee = server.Call("P076", new { loginId = "lee", passwd = "lee1234" });
                string kimToken = (string)kim["result"]["token"];

                var pushes = new BlockingCollection<PushData>();
                PushReceiver receiver = Connect(lee);
                receiver.ReceivePush += (s, e) => pushes.Add(e.receiveData);
                Assert.True(receiver.IsConnected());

                string roomId = (string)server.Call("P078", new { roomType = "2", projectId = "", roomTitle = "", receiver = new[] { new { empSeq = "101" } } }, kimToken)["result"]["roomId"];
                string chatId = (string)server.Call("P079", new { roomId, content = "hello", contentType = "0" }, kimToken)["result"]["chatId"];

                PushData push;
                do
                {
                    Assert.True(pushes.TryTake(out push, 5000), "no push arrived");
                } while (push.type != "003");
                var refresh = push.ToRefreshChatRoom();
                Assert.Equal(roomId, refresh.roomId);
                Assert.Equal(chatId, refresh.chatId);
                Assert.Equal("100", refresh.empSeq);
                receiver.Disconnect();
                Assert.False(receiver.IsConnected());
            }
        }

        [Fact]
        public void ReceiverWithAStaleTokenStaysDisconnected()
        {
            using (var server = new StubServer())
            {
                JObject first = server.Call("P076", new { loginId = "park", passwd = "park1234" });
                server.Call("P076", new { loginId = "park", passwd = "park1234" });

                PushReceiver receiver = Connect(first);

                Assert.False(receiver.IsConnected());
            }
        }

        [Fact]
        public void DroppedConnectionRaisesPushClosed()
        {
            var closed = new ManualResetEventSlim();
            PushReceiver receiver;
            using (var server = new StubServer())
            {
                receiver = Connect(server.Call("P076", new { loginId = "choi", passwd = "choi1234" }));
                receiver.PushClosed += (s, e) => closed.Set();
                Assert.True(receiver.IsConnected());
            }

            Assert.True(closed.Wait(5000));
            Assert.False(receiver.IsConnected());
        }
    }
}
