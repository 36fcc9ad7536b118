using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BizboxA.PushMqtt;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat.Control;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CysaRex.Tests
{
    /// <summary>
    /// The chat window's requests, built as ChattingRoom and MsgMain build them, against the server
    /// stand-in. Chats and room files hold view types that do not load here (no WPF): answers that
    /// carry them are read raw.
    /// </summary>
    [Collection("server")]
    public class ChatTests
    {
        private readonly StubServer m_server;

        public ChatTests(ClientOnServer client)
        {
            m_server = client.Server;
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            DB.DataBase.Dir = client.Dir;
            // Other tests point the program's folder elsewhere and leave their login behind.
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            typeof(UserInfo).GetField("m_loginInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        private static void Login(string id, string pw)
        {
            var dic = new Dictionary<string, string> { { "loginId", id }, { "passwd", pw } };
            GetProtocolCheckRequest.GetProtoclCheck(dic);
            LoginRequest.SetLogin(dic);
        }

        /// <summary>The room ChattingRoom.SendChat creates on a new room's first message.</summary>
        private static string NewRoom(string roomType, params string[] others)
        {
            var param = new Dictionary<string, string> { { "roomType", roomType }, { "projectId", "" }, { "roomTitle", "" }, { "roomLeaderEmpSeq", UserInfo.loginInfo.empSeq } };
            var obj = new Dictionary<string, object> { { "receiver", others.Append(UserInfo.loginInfo.empSeq).Select(e => new InsertRoomReceiver { empSeq = e }) } };
            InsertRoomRequest.SetInsertRoom(param, obj);
            return ((InsertRoomResult)obj["insertRoomResult"]).roomId;
        }

        private JToken Room(string roomId)
        {
            return m_server.Call("P080", new { roomId }, UserInfo.loginInfo.token)["result"];
        }

        [Fact]
        public void MembersAreInvitedForcedOutAndHandOverTheRoomAsTheChatViewAsks()
        {
            Login("kim", "kim1234");
            string roomId = NewRoom("2", "101", "102");

            // MsgMain.AddUser, MsgMain.itemForceOut_Click, MsgMain.itemChangeRoomOwner_Click.
            RoomInRequest.SetRoomIn(new Dictionary<string, string> { { "roomId", roomId }, { "empName", UserInfo.loginInfo.empName } },
                new Dictionary<string, object> { { "receiver", new List<Receiver> { new Receiver { empSeq = "103", empName = "Choi Hana" } } } });
            new RoomForceOutRequest().SetRoomForceOutRequest(new Dictionary<string, string> { { "roomId", roomId }, { "outToEmpSeq", "102" }, { "outToEmpName", "Park Sora" } });
            new RoomOwnerChangeRequest().SetRoomOwnerChange(new Dictionary<string, string> { { "roomId", roomId }, { "roomLeaderEmpSeq", "101" }, { "roomLeaderEmpName", "Lee Jiwon" } });

            JToken room = Room(roomId);
            Assert.Equal(new[] { "100", "101", "103" }, room["receiver"].Select(r => (string)r["empSeq"]).OrderBy(e => e));
            Assert.Equal("101", (string)room["roomLeaderEmpSeq"]);
        }

        [Fact]
        public void TheTopNoticeShowsMentionsByNameAndATakenDownNoticeStaysListedOnly()
        {
            Login("kim", "kim1234");
            string roomId = NewRoom("2", "101", "102");
            new RoomNoticeAddRequest().SetRoomNoticeAdd(new Dictionary<string, string> { { "roomId", roomId }, { "note", "ask |>@empseq=\"101\",name=\"Lee Jiwon\"@<| first" } });

            // MsgMain.RoomNoticeRequest (the notice bar), then RoomNoticeControl's list.
            var top = new Dictionary<string, object>();
            new RoomNoticeTopRequest().SetRoomNoticeTop(new Dictionary<string, string> { { "roomId", roomId } }, top);
            var notice = (RoomNoticeInfo)top["result"];
            Assert.Equal("ask Lee Jiwon first", notice.note);

            new RoomNoticeDownRequest().SetRoomNoticeDown(new Dictionary<string, string> { { "noticeId", notice.noticeId } });
            var list = new RoomNoticeListRequest().SetRoomNoticeList<RoomNoticeListResponse>(
                new Dictionary<string, string> { { "roomId", roomId }, { "timeStamp", "0" }, { "pageSize", "20" } });
            Assert.Equal("N", list.result.noticeList.Single().noticeYn);
        }

        /// <summary>Lee in the room as MainForm.SetChatRoomInfo enters an open room, with the pushes he receives.</summary>
        private List<PushData> LeeInRoom(string roomId, out PushReceiver lee, out string token)
        {
            JObject login = m_server.Call("P076", new { loginId = "lee", passwd = "lee1234" });
            token = (string)login["result"]["token"];
            lee = PushTests.Connect(login);
            List<PushData> pushes = PushTests.Collect(lee);
            lee.EnterRoom(roomId);
            return pushes;
        }

        [Fact]
        public void ReadingTheRoomClearsItsUnreadChatsAndTellsTheMembersWithTheRoomOpen()
        {
            Login("kim", "kim1234");
            string roomId = NewRoom("1", "101");
            List<PushData> pushes = LeeInRoom(roomId, out PushReceiver lee, out string token);
            m_server.Call("P079", new { roomId, content = "hi", contentType = "0" }, token);
            Assert.Equal("1", (string)m_server.Call("P169", new { roomId }, UserInfo.loginInfo.token)["result"]["roomInfo"]["unReadCount"]);
            // The chat list's members who have not read the chat, as ChattingRoom counts them ("0").
            int Unread() => m_server.Call("P082", new { roomId, reqType = "2", reqSubType = "N", timeStamp = "0", pageSize = "30" }, UserInfo.loginInfo.token)
                ["result"]["chatList"].Single()["receiver"].Count(r => (string)r["readTimeStamp"] == "0");
            Assert.Equal(1, Unread());

            // ChattingRoom.SetChatRead, as the room's chats come into view.
            new ChatReadRequest().SetChatRead(new Dictionary<string, string> { { "searchType", "A" }, { "allReadYn", "N" } },
                new Dictionary<string, object> { { "roomIds", new[] { roomId } } });

            Assert.Equal("0", (string)m_server.Call("P169", new { roomId }, UserInfo.loginInfo.token)["result"]["roomInfo"]["unReadCount"]);
            Assert.Equal(0, Unread());
            PushData read;
            while ((read = PushTests.Next(pushes, "003")).ToRefreshChatRoom().subType != "4") { }
            Assert.Equal(roomId, read.ToRefreshChatRoom().roomId);
            Assert.Equal(UserInfo.loginInfo.empSeq, read.ToRefreshChatRoom().empSeq);
            lee.Disconnect();
        }

        [Fact]
        public void ANewRoomNoticeReachesTheMembersWithTheRoomOpenAsNoticeData()
        {
            Login("kim", "kim1234");
            string roomId = NewRoom("1", "101");
            List<PushData> pushes = LeeInRoom(roomId, out PushReceiver lee, out _);

            // MsgMain.itemNotice_Click; MainForm hands push 003 subType 5 to the room as ToRoomNoticeInfo.
            new RoomNoticeAddRequest().SetRoomNoticeAdd(new Dictionary<string, string> { { "roomId", roomId }, { "note", "at ten" } });

            PushData push = PushTests.Next(pushes, "003");
            Assert.Equal("5", push.ToRefreshChatRoom().subType);
            var notice = push.ToRoomNoticeInfo();
            Assert.Equal(roomId, notice.roomId);
            Assert.Equal("at ten", notice.note);
            Assert.Equal("Y", notice.noticeYn);
            Assert.False(string.IsNullOrEmpty(notice.noticeId));
            lee.Disconnect();
        }

        [Fact]
        public void TheNoticeBarNamesItsAuthorByNameAndDutyOrAsUnknown()
        {
            UserInfo.OrgEmpList = new ConcurrentBag<Emp> { new Emp { EmpSeq = "101", EmpName = "Lee Jiwon", Duty = "Manager" } };
            try
            {
                var notice = new NoticeInfo { EmpSeq = "101" };
                Assert.Equal("Lee Jiwon Manager", notice.NoticeEmpName);

                notice.EmpSeq = "999";
                Assert.Equal("Unknown User", notice.NoticeEmpName);
            }
            finally
            {
                UserInfo.OrgEmpList = null;
            }
        }
    }
}
