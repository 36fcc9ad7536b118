/*
 * The tests get their StubServer from the ClientOnServer fixture of the "server" collection and
 * create fresh rooms in each test. The constructor first clears the client's static state: the
 * program and database folders, and the private login a previous test left. Login runs the
 * protocol check and then the login, after which the client's request classes send as that user.
 * NewRoom, SendFile, RoomFiles and Post build requests the way the chat views do; answers that
 * hold view types are read raw as JSON. LeeInRoom logs user 101 in on the side and connects a
 * PushReceiver through PushTests, so push tests can watch what another member of the room
 * receives.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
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
        /// <summary>
        /// The server from the fixture, called raw for reads and for requests sent as other users.
        /// </summary>
        private readonly StubServer m_server;

        public ChatTests(ClientOnServer client)
        {
            m_server = client.Server;
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            // SendFile writes its uploads here and the download test saves here, so this must
            // point at a folder that exists.
            DB.DataBase.Dir = client.Dir;
            // Other tests point the program's folder elsewhere and leave their login behind.
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            // Clears UserInfo's private static login so no earlier test's user or token remains;
            // every test calls Login before any request.
            typeof(UserInfo).GetField("m_loginInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        private static void Login(string id, string pw)
        {
            // The protocol check and the login share one dictionary, and the check must run first,
            // as the client does.
            var dic = new Dictionary<string, string> { { "loginId", id }, { "passwd", pw } };
            GetProtocolCheckRequest.GetProtoclCheck(dic);
            LoginRequest.SetLogin(dic);
        }

        /// <summary>The room ChattingRoom.SendChat creates on a new room's first message.</summary>
        private static string NewRoom(string roomType, params string[] others)
        {
            // The creator is always the room's leader.
            var param = new Dictionary<string, string> { { "roomType", roomType }, { "projectId", "" }, { "roomTitle", "" }, { "roomLeaderEmpSeq", UserInfo.loginInfo.empSeq } };
            // The creator is appended to the receivers: NewRoom("2", "101", "102") run as 100
            // sends 101, 102 and 100.
            var obj = new Dictionary<string, object> { { "receiver", others.Append(UserInfo.loginInfo.empSeq).Select(e => new InsertRoomReceiver { empSeq = e }) } };
            InsertRoomRequest.SetInsertRoom(param, obj);
            return ((InsertRoomResult)obj["insertRoomResult"]).roomId;
        }

        /// <summary>
        /// One room's details from P080, read raw with the current user's token.
        /// </summary>
        private JToken Room(string roomId)
        {
            return m_server.Call("P080", new { roomId }, UserInfo.loginInfo.token)["result"];
        }

        [Fact]
        public void MembersAreInvitedForcedOutAndHandOverTheRoomAsTheChatViewAsks()
        {
            // User 100 starts a room with 101 and 102.
            Login("kim", "kim1234");
            string roomId = NewRoom("2", "101", "102");

            // MsgMain.AddUser, MsgMain.itemForceOut_Click, MsgMain.itemChangeRoomOwner_Click.
            RoomInRequest.SetRoomIn(new Dictionary<string, string> { { "roomId", roomId }, { "empName", UserInfo.loginInfo.empName } },
                new Dictionary<string, object> { { "receiver", new List<Receiver> { new Receiver { empSeq = "103", empName = "Choi Hana" } } } });
            new RoomForceOutRequest().SetRoomForceOutRequest(new Dictionary<string, string> { { "roomId", roomId }, { "outToEmpSeq", "102" }, { "outToEmpName", "Park Sora" } });
            new RoomOwnerChangeRequest().SetRoomOwnerChange(new Dictionary<string, string> { { "roomId", roomId }, { "roomLeaderEmpSeq", "101" }, { "roomLeaderEmpName", "Lee Jiwon" } });

            JToken room = Room(roomId);
            // After inviting 103 and forcing out 102, the members are 100, 101 and 103; sorting
            // removes any dependence on order.
            Assert.Equal(new[] { "100", "101", "103" }, room["receiver"].Select(r => (string)r["empSeq"]).OrderBy(e => e));
            Assert.Equal("101", (string)room["roomLeaderEmpSeq"]);
        }

        [Fact]
        public void TheTopNoticeShowsMentionsByNameAndATakenDownNoticeStaysListedOnly()
        {
            Login("kim", "kim1234");
            string roomId = NewRoom("2", "101", "102");
            // The note holds a mention marker with an empseq and a quoted name between the "ask"
            // and "first" words.
            new RoomNoticeAddRequest().SetRoomNoticeAdd(new Dictionary<string, string> { { "roomId", roomId }, { "note", "ask |>@empseq=\"101\",name=\"Lee Jiwon\"@<| first" } });

            // MsgMain.RoomNoticeRequest (the notice bar), then RoomNoticeControl's list.
            var top = new Dictionary<string, object>();
            // The top-notice request puts a RoomNoticeInfo under "result" in the object
            // dictionary.
            new RoomNoticeTopRequest().SetRoomNoticeTop(new Dictionary<string, string> { { "roomId", roomId } }, top);
            var notice = (RoomNoticeInfo)top["result"];
            // The mention marker is shown as its quoted name alone, with the text around it kept.
            Assert.Equal("ask Lee Jiwon first", notice.note);

            // Taking the notice down by its id clears it from the bar, but the notice is not
            // deleted.
            new RoomNoticeDownRequest().SetRoomNoticeDown(new Dictionary<string, string> { { "noticeId", notice.noticeId } });
            var list = new RoomNoticeListRequest().SetRoomNoticeList<RoomNoticeListResponse>(
                new Dictionary<string, string> { { "roomId", roomId }, { "timeStamp", "0" }, { "pageSize", "20" } });
            // The list still holds the notice, now with noticeYn "N".
            Assert.Equal("N", list.result.noticeList.Single().noticeYn);
        }

        /// <summary>A file sent into the room as ChattingRoom.FileBgWorker_DoWork sends it.</summary>
        private static void SendFile(string roomId, string name, string body)
        {
            // The file is first written under DataBase.Dir, because the upload reads it from the
            // local path given in "attachFileUpload".
            string file = Path.Combine(DB.DataBase.Dir, name);
            File.WriteAllText(file, body);
            // An empty fileId asks for a new upload; pathSeq "800" and UPLOAD_TYPE "CHAT" are the
            // values the chat view sends, and the result dictionary is not read.
            AttachFileUploadRequest.SetAttachFile(new Dictionary<string, string> { { "pathSeq", "800" }, { "empSeq", UserInfo.loginInfo.empSeq }, { "fileId", "" }, { "roomId", roomId },
                { "token", UserInfo.loginInfo.token }, { "contentType", "1" }, { "attachFileUpload", file }, { "UPLOAD_TYPE", "CHAT" } }, new Dictionary<string, object>());
        }

        /// <summary>A request built and posted by the client's own request class, its answer read raw.</summary>
        private static JToken Post(BaseRequest request, Dictionary<string, string> param)
        {
            // AddBaseParam adds the client's common fields before the HTTP context is made from
            // the dictionary.
            request.AddBaseParam(param);
            using (var context = request.MakeHttpContext(param))
            {
                Service.Http.HttpClient.DoPost(context);
                // DoPost fills context.Response; only the "result" part is returned, and the using
                // block disposes the context.
                return JObject.Parse(context.Response)["result"];
            }
        }

        /// <summary>One page of the room's files as FileListView.SearchFileList asks for it ("" is the all-types button).</summary>
        private static JArray RoomFiles(string roomId, long lastTimeStamp, string word = "", string fileType = "")
        {
            // A timeStamp of 0 asks for the newest files; passing a shown file's timeStamp asks
            // for the files below it.
            return (JArray)Post(new RoomFileListRequest(), new Dictionary<string, string>
                { { "roomId", roomId }, { "fileType", fileType }, { "timeStamp", lastTimeStamp.ToString() }, { "searchWord", word }, { "pageSize", "20" } })["fileList"];
        }

        [Fact]
        public void TheRoomsFilesAreListedNewestFirstPagedBelowTheOldestShownFoundByNameAndDownloaded()
        {
            Login("kim", "kim1234");
            string roomId = NewRoom("2", "101", "102");
            // The text file is uploaded before the image, so the image is the newer one.
            SendFile(roomId, "plan.txt", "plan body");
            SendFile(roomId, "photo.png", "png body");

            JArray files = RoomFiles(roomId, 0);
            // Newest first gives the image, then the text file.
            Assert.Equal(new[] { "png", "txt" }, files.Select(f => (string)f["fileExtsn"]));
            // With only the newest shown, the next page starts below its time and holds the rest.
            Assert.Equal("txt", (string)RoomFiles(roomId, (long)files[0]["timeStamp"]).Single()["fileExtsn"]);
            // The name search for "plan" matches plan.txt only.
            Assert.Equal("txt", (string)RoomFiles(roomId, 0, "plan").Single()["fileExtsn"]);
            // FileListView's filter buttons: images, documents.
            Assert.Equal("png", (string)RoomFiles(roomId, 0, fileType: "I").Single()["fileExtsn"]);
            // fileType "D" is the documents button and finds the text file; "I" above found the
            // image.
            Assert.Equal("txt", (string)RoomFiles(roomId, 0, fileType: "D").Single()["fileExtsn"]);

            // The download menu: FileUpDownForm asks for the file's address, then fetches it.
            var download = new Dictionary<string, string> { { "chatId", "" }, { "pathSeq", "800" }, { "imgSizeType", "" }, { "fileId", (string)files[1]["fileId"] }, { "fileSn", (string)files[1]["fileSn"] } };
            // GetAttachFile writes the file's address back into the same dictionary as "getUrl",
            // which the download below reads.
            new AttachFileDownloadRequest().GetAttachFile(download);
            string local = Path.Combine(DB.DataBase.Dir, "plan.down");
            using (var context = new Service.Http.HttpContext { URL = download["getUrl"], LocalFilePath = local })
            {
                // The download saves the body to LocalFilePath, so the text read back must match
                // what was uploaded.
                Service.Http.HttpClient.DoFileDownload(context);
            }
            Assert.Equal("plan body", File.ReadAllText(local));
        }

        [Fact]
        public void ARoomFileForwardedToTheRoomPickedInTheForwardDialogIsListedThere()
        {
            // The file is forwarded from a roomType "2" room with 101 and 102 into a roomType "1"
            // room with 103.
            Login("kim", "kim1234");
            string from = NewRoom("2", "101", "102");
            string to = NewRoom("1", "103");
            SendFile(from, "plan.txt", "plan body");
            JToken file = RoomFiles(from, 0).Single();

            // FileListView.itemFwdRoom_Click: FwdRoomListForm hands back the room, FwdAttachFile saves the file into it.
            var res = new Dictionary<string, object> { { "fileList", new[] { new FileSaveInfo { fileId = (string)file["fileId"], fileSn = (string)file["fileSn"],
                originalFileName = (string)file["originalFileName"], fileExtsn = (string)file["fileExtsn"], fileSize = (string)file["fileSize"], chatId = (string)file["chatId"] } } } };
            // The file to save goes in the object dictionary's "fileList"; both path sequences are
            // "800", the chat path, and roomId names the target room.
            AttachFileSaveRequest.SetAttachFile(new Dictionary<string, string> { { "fromPathSeq", "800" }, { "toPathSeq", "800" }, { "roomId", to }, { "contentType", "1" } }, res);

            // The save answers with the id of the copy, which differs from the source file's id.
            string copyId = ((AttachFileSaveResult)res["attachFileSaveResult"]).fileId;
            JToken copy = RoomFiles(to, 0).Single();
            Assert.Equal(copyId, (string)copy["fileId"]);
            // The size is that of "plan body", 9 bytes, with the extension kept.
            Assert.Equal(new[] { "txt", "9" }, new[] { (string)copy["fileExtsn"], (string)copy["fileSize"] });
        }

        [Fact]
        public void ProjectRoomSearchFindsOnlyProjectRoomsByTitleAndPagesBelowTheLastShown()
        {
            // Project rooms are roomType "3" and are made raw with a projectId and a title.
            Login("kim", "kim1234");
            // Project rooms come from the groupware's projects, not from the client.
            string Project(string projectId, string title) => (string)m_server.Call("P078", new { roomType = "3", projectId, roomTitle = title, receiver = new[] { new { empSeq = "101" } } },
                UserInfo.loginInfo.token)["result"]["roomId"];
            string older = Project("PJ1", "Budget 2027");
            // A plain roomType "2" room whose title also holds "Budget" must not be found.
            m_server.Call("P078", new { roomType = "2", projectId = "", roomTitle = "Budget chat", receiver = new[] { new { empSeq = "101" } } }, UserInfo.loginInfo.token);
            Project("PJ2", "Hiring");
            string newer = Project("PJ3", "Budget draft");

            // FindControl asks for the first page; SearchProjectRoomControl for the next, below the last room shown less one.
            JToken Search(string timeStamp) => Post(new SearchProjectRoomListRequest(), new Dictionary<string, string> { { "timeStamp", timeStamp }, { "searchWord", "budget" }, { "pageSize", "20" } });
            JToken first = Search("0");
            // The search for "budget" matches "Budget draft" and "Budget 2027", so matching
            // ignores case. The rooms come newest first, which leaves out both the plain room and
            // "Hiring".
            Assert.Equal(new[] { newer, older }, first["roomList"].Select(r => (string)r["roomId"]));
            Assert.Equal("N", (string)first["moreYn"]);
            // If the newest room's timeStamp is T, asking from T - 1 leaves only the older
            // matching room.
            Assert.Equal(older, (string)Search(((long)first["roomList"][0]["timeStamp"] - 1).ToString())["roomList"].Single()["roomId"]);
        }

        /// <summary>Lee in the room as MainForm.SetChatRoomInfo enters an open room, with the pushes he receives.</summary>
        private List<PushData> LeeInRoom(string roomId, out PushReceiver lee, out string token)
        {
            // User 101 logs in raw, so UserInfo keeps user 100's login and the requests below
            // still go out as 100.
            JObject login = m_server.Call("P076", new { loginId = "lee", passwd = "lee1234" });
            token = (string)login["result"]["token"];
            lee = PushTests.Connect(login);
            // Pushes are collected from before the room is entered, so none sent after entering
            // are missed.
            List<PushData> pushes = PushTests.Collect(lee);
            lee.EnterRoom(roomId);
            return pushes;
        }

        [Fact]
        public void ReadingTheRoomClearsItsUnreadChatsAndTellsTheMembersWithTheRoomOpen()
        {
            // User 100 opens a one-to-one room with 101, and 101 sends "hi" into it.
            Login("kim", "kim1234");
            string roomId = NewRoom("1", "101");
            List<PushData> pushes = LeeInRoom(roomId, out PushReceiver lee, out string token);
            m_server.Call("P079", new { roomId, content = "hi", contentType = "0" }, token);
            // Right after 101's chat, user 100's room info counts one unread chat.
            Assert.Equal("1", (string)m_server.Call("P169", new { roomId }, UserInfo.loginInfo.token)["result"]["roomInfo"]["unReadCount"]);
            // The chat list's members who have not read the chat, as ChattingRoom counts them ("0").
            int Unread() => m_server.Call("P082", new { roomId, reqType = "2", reqSubType = "N", timeStamp = "0", pageSize = "30" }, UserInfo.loginInfo.token)
                ["result"]["chatList"].Single()["receiver"].Count(r => (string)r["readTimeStamp"] == "0");
            // Of the one chat's receivers, only user 100 still has readTimeStamp "0".
            Assert.Equal(1, Unread());

            // ChattingRoom.SetChatRead, as the room's chats come into view.
            new ChatReadRequest().SetChatRead(new Dictionary<string, string> { { "searchType", "A" }, { "allReadYn", "N" } },
                new Dictionary<string, object> { { "roomIds", new[] { roomId } } });

            Assert.Equal("0", (string)m_server.Call("P169", new { roomId }, UserInfo.loginInfo.token)["result"]["roomInfo"]["unReadCount"]);
            Assert.Equal(0, Unread());
            PushData read;
            // Pushes of type 003 are skipped until one with subType 4, so 003 pushes that come
            // first, such as the one for the new chat, do not break the check.
            while ((read = PushTests.Next(pushes, "003")).ToRefreshChatRoom().subType != "4") { }
            Assert.Equal(roomId, read.ToRefreshChatRoom().roomId);
            // The read push names the room and the reader, user 100, not the member who receives
            // it.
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

            // No other 003 push is skipped here, so the notice push must be the first 003 that 101
            // gets after entering the room.
            PushData push = PushTests.Next(pushes, "003");
            Assert.Equal("5", push.ToRefreshChatRoom().subType);
            // The same push read as notice data carries the room, the text, noticeYn "Y" and an
            // id.
            var notice = push.ToRoomNoticeInfo();
            Assert.Equal(roomId, notice.roomId);
            Assert.Equal("at ten", notice.note);
            Assert.Equal("Y", notice.noticeYn);
            Assert.False(string.IsNullOrEmpty(notice.noticeId));
            lee.Disconnect();
        }

        [Fact]
        public void AForcedOutMemberAndANewOwnerReachTheOtherMembersAsOutRoomAndTheOwnerChangeRead()
        {
            Login("kim", "kim1234");
            // The room holds 100, 101 and 102; user 101 watches the pushes.
            string roomId = NewRoom("2", "101", "102");
            List<PushData> pushes = LeeInRoom(roomId, out PushReceiver lee, out string token);
            // Lee marks the room (Common.SetMarkRoom): it stands in her normal and marked lists.
            m_server.Call("P331", new { roomIds = new[] { roomId }, markYn = "Y" }, token);

            // MsgMain.itemForceOut_Click; MainForm hands push 004 subType 2 to OutRoom, once for each list of Lee's that holds the room.
            new RoomForceOutRequest().SetRoomForceOutRequest(new Dictionary<string, string> { { "roomId", roomId }, { "outToEmpSeq", "102" }, { "outToEmpName", "Park Sora" } });
            // Forcing out 102 sends 101 one 004 push with subType 2 for each list that holds the
            // room: RG first, then RM, each naming 102.
            foreach (string list in new[] { "RG", "RM" })
            {
                var left = PushTests.Next(pushes, "004").ToRefreshChatRoomList();
                Assert.Equal(new[] { "2", roomId, list, "102" }, new[] { left.subType, left.roomId, left.roomType, left.empSeq });
            }

            // MsgMain.itemChangeRoomOwner_Click; subType 3 names the new owner for ChattingRoom.ChangeRoomOwner.
            new RoomOwnerChangeRequest().SetRoomOwnerChange(new Dictionary<string, string> { { "roomId", roomId }, { "roomLeaderEmpSeq", "101" }, { "roomLeaderEmpName", "Lee Jiwon" } });
            // The next 004 push is the owner change, subType 3, naming the new leader 101.
            var owner = PushTests.Next(pushes, "004").ToRefreshChatRoomList();
            Assert.Equal(new[] { "3", "101" }, new[] { owner.subType, owner.empSeq });
            lee.Disconnect();
        }

        [Fact]
        public void TheNoticeBarNamesItsAuthorByNameAndDutyOrAsUnknown()
        {
            // OrgEmpList is static, so it is set to a single known person here and reset in
            // finally for the tests that follow.
            UserInfo.OrgEmpList = new ConcurrentBag<Emp> { new Emp { EmpSeq = "101", EmpName = "Lee Jiwon", Duty = "Manager" } };
            try
            {
                var notice = new NoticeInfo { EmpSeq = "101" };
                // A known empSeq gives the name and the duty joined by a space.
                Assert.Equal("Lee Jiwon Manager", notice.NoticeEmpName);

                notice.EmpSeq = "999";
                // An empSeq missing from OrgEmpList gives "Unknown User".
                Assert.Equal("Unknown User", notice.NoticeEmpName);
            }
            finally
            {
                UserInfo.OrgEmpList = null;
            }
        }
    }
}
