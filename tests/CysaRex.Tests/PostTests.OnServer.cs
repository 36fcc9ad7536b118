using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BizboxA.PushMqtt;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_FileUpDown.Control;
using CysaRex.Win_PostBox.Control;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CysaRex.Tests
{
    /// <summary>
    /// The program's login is static: these tests run apart from the other tests that log in.
    /// </summary>
    [CollectionDefinition(nameof(PostsOnServerTests), DisableParallelization = true)]
    public class PostsOnServerCollection { }

    /// <summary>
    /// The post windows' requests, built as the windows build them, against the server stand-in.
    /// A box's rows and a post's detail hold view types that do not load here (no WPF): their
    /// answers are read raw.
    /// </summary>
    [Collection(nameof(PostsOnServerTests))]
    public class PostsOnServerTests : IClassFixture<ClientOnServer>, IDisposable
    {
        private readonly StubServer m_server;

        public PostsOnServerTests(ClientOnServer client)
        {
            m_server = client.Server;
            DB.DataBase.Dir = client.Dir;
            // Other tests point the program's folder elsewhere and leave their login behind.
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            typeof(UserInfo).GetField("m_loginInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ForgetServer();
        }

        /// <summary>
        /// The program reads its server from baseinfo.xml once; this class's server is another
        /// one than the other login tests' server, so the address is read again before and after.
        /// </summary>
        private static void ForgetServer()
        {
            typeof(GetProtocolCheckRequest).GetField("protocolcheckUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            ForgetServer();
        }

        private static void Login(string id, string pw)
        {
            var dic = new Dictionary<string, string> { { "loginId", id }, { "passwd", pw } };
            GetProtocolCheckRequest.GetProtoclCheck(dic);
            LoginRequest.SetLogin(dic);
        }

        /// <summary>PostWriteControl.SetSendMsg's request (an edit of a reserved post adds its msgId).</summary>
        private static string Send(string content, string fileId, string reserveDate, string msgId = null)
        {
            var paramDic = new Dictionary<string, string> { { "linkMsgId", "" }, { "content", content }, { "secuYn", "N" }, { "receiptYn", "Y" },
                { "reserveDate", reserveDate }, { "contentType", fileId == "" ? "0" : "1" }, { "fileId", fileId } };
            if (msgId != null) paramDic["msgId"] = msgId;
            var objDic = new Dictionary<string, object> { { "recvEmpSeq", new[] { "101" }.Distinct() } };
            SendMessageRequest.SetSendMessage(paramDic, objDic);
            return ((SendMessageResult)objDic["SendMessageResult"]).msgId;
        }

        /// <summary>The rows MsgListInfo loads for a box: reqType "1" those newer than timeStamp; a search sends its kind and word or person.</summary>
        private JToken Rows(MsgTypeInfo box, string reqType = "2", string timeStamp = "0", string searchKind = "", string searchWord = "", params string[] searchEmpSeq)
        {
            return m_server.Call("P245", new { reqType, reqSubType = "N", searchType = ((int)box).ToString(), searchKind, searchWord,
                pageSize = "30", timeStamp, searchEmpSeq }, UserInfo.loginInfo.token)["result"]["messageList"];
        }

        private JToken Row(MsgTypeInfo box, string msgId) => Rows(box).FirstOrDefault(m => (string)m["msgId"] == msgId);

        private static string[] Ids(JToken rows) => rows.Select(m => (string)m["msgId"]).ToArray();

        /// <summary>FileUpDownControl.SetFileUpload's request; the file id.</summary>
        private static string Upload(string local)
        {
            var upload = new Dictionary<string, object> { { "FILE_STATE", new FileUpDnState() }, { "attachFileUpload", new[] { local } } };
            AttachFileUploadRequest.SetAttachFile(new Dictionary<string, string> { { "pathSeq", "810" }, { "empSeq", UserInfo.loginInfo.empSeq }, { "fileId", "" },
                { "roomId", "" }, { "token", UserInfo.loginInfo.token }, { "contentType", "1" }, { "UPLOAD_TYPE", "POST" } }, upload);
            return ((AttachFilUploadResult)upload["attachFileUploadResult"]).fileId;
        }

        [Fact]
        public void APostWithAnAttachmentReachesTheReceiverUnreadIsReadForTheSenderAndItsFileComesBackWhole()
        {
            string local = Path.Combine(Path.GetTempPath(), "post_" + Guid.NewGuid().ToString("N") + ".bin");
            byte[] bytes = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(local, bytes);
            Login("kim", "kim1234");
            string msgId = Send("minutes attached", Upload(local), "");

            Login("lee", "lee1234");
            JToken row = Row(MsgTypeInfo.Recv, msgId);
            Assert.Equal(new[] { "2", "N" }, new[] { (string)row["msgType"], (string)row["readYn"] });
            // The detail, as PostBoxControl.ReqMessageDetail asks for it, reads the post.
            JToken file = m_server.Call("P246", new { msgId, msgType = "2", searchType = "1", passWord = "" }, UserInfo.loginInfo.token)["result"]["file"][0];
            // The post window saves it under originalFileName + "." + fileExtsn.
            Assert.Equal(Path.GetFileName(local), (string)file["originalFileName"] + "." + (string)file["fileExtsn"]);
            // Its Open and Download buttons take the files that are not deleted.
            Assert.Equal("N", (string)file["fileDelYn"]);
            Assert.Equal("Y", (string)Row(MsgTypeInfo.Recv, msgId)["readYn"]);
            // FileUpDownControl.SetFileDownload's request and save.
            var down = new Dictionary<string, string> { { "chatId", "" }, { "pathSeq", "810" }, { "imgSizeType", "" }, { "fileId", (string)file["fileId"] }, { "fileSn", (string)file["fileSn"] } };
            new AttachFileDownloadRequest().GetAttachFile(down);
            string saved = local + ".down";
            HttpClient.DoFileDownload(new HttpContext { URL = down["getUrl"], LocalFilePath = saved });
            Assert.Equal(bytes, File.ReadAllBytes(saved));

            Login("kim", "kim1234");
            Assert.Equal("1", (string)Row(MsgTypeInfo.Send, msgId)["msgType"]);
            var read = new Dictionary<string, object>();
            new MessageRecvListRequest().SetMessageRecvList(new Dictionary<string, string> { { "msgId", msgId } }, read);
            Assert.False(string.IsNullOrEmpty(((MessageRecvListResult)read["msgReadList"]).recvList.Single(r => r.empSeq == "101").readDate));
            File.Delete(local);
            File.Delete(saved);
        }

        [Fact]
        public void AReceivedPostIsMarkedWithdrawnAndDeleted()
        {
            Login("kim", "kim1234");
            string msgId = Send("to be withdrawn", "", "");

            Login("lee", "lee1234");
            var mark = new Dictionary<string, object>();
            new MessageMarkRequest().SetMessageMark(new Dictionary<string, string> { { "msgId", msgId }, { "msgType", "2" }, { "markYn", "Y" } }, mark);
            Assert.NotNull(Row(MsgTypeInfo.Favorite, msgId));

            Login("kim", "kim1234");
            Assert.Equal("Y", (string)Row(MsgTypeInfo.Send, msgId)["collectCallYn"]);
            // As the post box's and the post window's withdraw buttons ask for it.
            new MessageCollectRequest().RequestMessageCollect(msgId);
            Assert.Equal("Y", (string)Row(MsgTypeInfo.Send, msgId)["collectYn"]);

            Login("lee", "lee1234");
            // A receiver who opens it still is told it was withdrawn.
            Assert.Equal("Y", (string)m_server.Call("P246", new { msgId, msgType = "2", searchType = "2", passWord = "" }, UserInfo.loginInfo.token)["result"]["collectYn"]);
            // PostBoxControl.DeletePostList sends received posts ("2") as recvMsgIds.
            new MessageDeleteRequest().SetMessageDelete(new Dictionary<string, string>(),
                new Dictionary<string, object> { { "sendMsgIds", new string[0] }, { "recvMsgIds", new[] { msgId } } });
            Assert.Null(Row(MsgTypeInfo.Total, msgId));
        }

        [Fact]
        public void AReservedPostWaitsInTheReservedBoxUntilItIsCancelled()
        {
            Login("kim", "kim1234");
            string msgId = Send("tomorrow", "", DateTime.Now.AddDays(1).ToString("yyyyMMddHHmm") + "00");

            // Only a waiting ("0") reservation is cancelled from the box (PostBoxControl.CancelReserveMessage).
            Assert.Equal("0", (string)Row(MsgTypeInfo.Reserv, msgId)["reserveStateCode"]);
            new MessageCancelRequest().CancelReserveMessage(new Dictionary<string, object> { { "msgIds", new[] { msgId } } });
            Assert.Equal("-1", (string)Row(MsgTypeInfo.Reserv, msgId)["reserveStateCode"]);

            Login("lee", "lee1234");
            Assert.Null(Row(MsgTypeInfo.Recv, msgId));
        }

        [Fact]
        public void AnEditedReservedPostStaysOnePostAndReachesItsReceiverWhenItsTimeComes()
        {
            Login("kim", "kim1234");
            string tomorrow = DateTime.Now.AddDays(1).ToString("yyyyMMddHHmm") + "00";
            string msgId = Send("tomorrow", "", tomorrow);
            // The box shows and sorts a reserved post by its date (MessageInfo.ReservSortDate).
            Assert.Equal(tomorrow, (string)Row(MsgTypeInfo.Reserv, msgId)["createDate"]);
            // PostBoxControl holds it before the edit window opens; the window closed unsent sets it waiting again.
            new ReserveMessageStatusRequest().SetReservedMsgCancel(new Dictionary<string, string> { { "msgId", msgId }, { "status", "-1" } });
            Assert.Equal("-1", (string)Row(MsgTypeInfo.Reserv, msgId)["reserveStateCode"]);
            new ReserveMessageStatusRequest().SetReservedMsgCancel(new Dictionary<string, string> { { "msgId", msgId }, { "status", "0" } });
            Assert.Equal(new[] { "0", tomorrow }, new[] { (string)Row(MsgTypeInfo.Reserv, msgId)["reserveStateCode"], (string)Row(MsgTypeInfo.Reserv, msgId)["createDate"] });

            // A post Lee's open box shows, newer than the reserved one was written.
            Send("meanwhile", "", "");
            string newest = Rows(MsgTypeInfo.Send).Max(m => long.Parse((string)m["timeStamp"])).ToString();
            PushReceiver lee = PushTests.Connect(m_server.Call("P076", new { loginId = "lee", passwd = "lee1234" }));
            List<PushData> pushes = PushTests.Collect(lee);
            new ReserveMessageStatusRequest().SetReservedMsgCancel(new Dictionary<string, string> { { "msgId", msgId }, { "status", "-1" } });
            // The edit window opens it as reserved (Common.GetMsgDetailInfo(selMsg, "5")) and so sends the edit with its msgId.
            Assert.Equal("Y", (string)m_server.Call("P246", new { msgId, msgType = "1", searchType = "5", passWord = "" }, UserInfo.loginInfo.token)["result"]["reserveYn"]);
            Assert.Equal(msgId, Send("in a moment", "", DateTime.Now.AddSeconds(2).ToString("yyyyMMddHHmmss"), msgId));
            Assert.Equal("in a moment", (string)Rows(MsgTypeInfo.Reserv).Single(m => (string)m["msgId"] == msgId)["content"]);
            var notice = PushTests.Next(pushes, "001").ToNotice();
            Assert.Equal(new[] { "MESSAGE", msgId }, new[] { notice.eventType, (string)notice.data["msgId"] });
            lee.Disconnect();

            // Lee's box revisited after it went out gets it once.
            Login("lee", "lee1234");
            Assert.Equal(new[] { msgId }, Ids(Rows(MsgTypeInfo.Recv, "1", newest)));
        }

        [Fact]
        public void ARevisitedBoxGetsOnlyThePostsNewerThanItsNewest()
        {
            Login("kim", "kim1234");
            Send("first", "", "");
            // MsgListInfo.SetMsg(bRecent) asks from the newest row shown.
            string newest = Rows(MsgTypeInfo.Send).Max(m => long.Parse((string)m["timeStamp"])).ToString();
            string msgId = Send("second", "", "");
            Assert.Equal(new[] { msgId }, Ids(Rows(MsgTypeInfo.Send, "1", newest)));
        }

        [Fact]
        public void PostsAreFoundBySenderReceiverAndFileName()
        {
            string local = Path.Combine(Path.GetTempPath(), "found_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(local, "agenda");
            Login("kim", "kim1234");
            string msgId = Send("see the file", Upload(local), "");
            File.Delete(local);
            // PostFindControl's kinds: 3 receiver and 1 sender by person, 4 file name.
            Assert.Contains(msgId, Ids(Rows(MsgTypeInfo.Send, searchKind: "3", searchWord: "101", searchEmpSeq: "101")));
            Assert.DoesNotContain(msgId, Ids(Rows(MsgTypeInfo.Send, searchKind: "3", searchWord: "102", searchEmpSeq: "102")));

            Login("lee", "lee1234");
            Assert.Contains(msgId, Ids(Rows(MsgTypeInfo.Recv, searchKind: "1", searchWord: "100", searchEmpSeq: "100")));
            Assert.Equal(new[] { msgId }, Ids(Rows(MsgTypeInfo.Recv, searchKind: "4", searchWord: Path.GetFileNameWithoutExtension(local))));
        }
    }
}
