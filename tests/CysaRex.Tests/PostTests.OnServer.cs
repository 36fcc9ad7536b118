using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>PostWriteControl.SetSendMsg's request.</summary>
        private static string Send(string content, string fileId, string reserveDate)
        {
            var paramDic = new Dictionary<string, string> { { "linkMsgId", "" }, { "content", content }, { "secuYn", "N" }, { "receiptYn", "Y" },
                { "reserveDate", reserveDate }, { "contentType", fileId == "" ? "0" : "1" }, { "fileId", fileId } };
            var objDic = new Dictionary<string, object> { { "recvEmpSeq", new[] { "101" }.Distinct() } };
            SendMessageRequest.SetSendMessage(paramDic, objDic);
            return ((SendMessageResult)objDic["SendMessageResult"]).msgId;
        }

        /// <summary>The rows MsgListInfo loads for a box.</summary>
        private JToken Row(MsgTypeInfo box, string msgId)
        {
            var answer = m_server.Call("P245", new { reqType = "2", reqSubType = "N", searchType = ((int)box).ToString(), searchKind = "", searchWord = "",
                pageSize = "30", timeStamp = "0", searchEmpSeq = new string[0] }, UserInfo.loginInfo.token);
            return answer["result"]["messageList"].FirstOrDefault(m => (string)m["msgId"] == msgId);
        }

        [Fact]
        public void APostWithAnAttachmentReachesTheReceiverUnreadIsReadForTheSenderAndItsFileComesBackWhole()
        {
            string local = Path.Combine(Path.GetTempPath(), "post_" + Guid.NewGuid().ToString("N") + ".bin");
            byte[] bytes = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(local, bytes);
            Login("kim", "kim1234");
            // FileUpDownControl.SetFileUpload's request.
            var upload = new Dictionary<string, object> { { "FILE_STATE", new FileUpDnState() }, { "attachFileUpload", new[] { local } } };
            AttachFileUploadRequest.SetAttachFile(new Dictionary<string, string> { { "pathSeq", "810" }, { "empSeq", UserInfo.loginInfo.empSeq }, { "fileId", "" },
                { "roomId", "" }, { "token", UserInfo.loginInfo.token }, { "contentType", "1" }, { "UPLOAD_TYPE", "POST" } }, upload);
            string msgId = Send("minutes attached", ((AttachFilUploadResult)upload["attachFileUploadResult"]).fileId, "");

            Login("lee", "lee1234");
            JToken row = Row(MsgTypeInfo.Recv, msgId);
            Assert.Equal(new[] { "2", "N" }, new[] { (string)row["msgType"], (string)row["readYn"] });
            // The detail, as PostBoxControl.ReqMessageDetail asks for it, reads the post.
            JToken file = m_server.Call("P246", new { msgId, msgType = "2", searchType = "1", passWord = "" }, UserInfo.loginInfo.token)["result"]["file"][0];
            // The post window saves it under originalFileName + "." + fileExtsn.
            Assert.Equal(Path.GetFileName(local), (string)file["originalFileName"] + "." + (string)file["fileExtsn"]);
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
    }
}
