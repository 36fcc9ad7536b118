/*
 * Runs the client's request classes end to end against a stub HTTP server process: login through
 * the protocol list, request envelopes, the org chart download, chat rooms with secret messages,
 * file upload and download, and posts. ClientOnServer is a collection fixture shared by every
 * class in the "server" collection. It starts StubServer once, writes a baseinfo.xml whose
 * protocolcheck URL points at it, and redirects Program.Dir and XDG_DATA_HOME to a temporary
 * folder that it deletes on dispose. Login clears the static login, then runs the protocol check,
 * then the login, and the tests rely on that order. A part of ServiceTests here checks
 * LoginResponse's JSON mapping with no server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using Xunit;

namespace CysaRex.Tests
{
    public partial class ServiceTests
    {
        [Fact]
        public void TheLoginAnswerReadsItsListsIntoMapsAndItsDomainAsAnAddress()
        {
            // The deserialized result folds alertList into alertDic and functionList into funcDic,
            // adds a scheme to compDomain, and exposes empName as userName.
            var login = JsonConvert.DeserializeObject<LoginResponse>(
                "{\"resultCode\":\"0\",\"result\":{\"empSeq\":\"100\",\"empName\":\"Kim\",\"compDomain\":\"gw.example.com\"," +
                "\"alertList\":[{\"eventType\":\"TALK\",\"eventSubType\":\"TA001\",\"alertYN\":\"N\"}]," +
                "\"functionList\":[{\"functionCd\":\"MESSAGE\",\"enableYn\":\"N\"}]}}").result;

            // The alert key joins eventType and eventSubType with an underscore: TALK and TA001
            // give "TALK_TA001".
            Assert.Equal("N", login.alertDic["TALK_TA001"]);
            Assert.Equal("N", login.funcDic["MESSAGE"]);
            Assert.Equal("http://gw.example.com", login.compDomain);
            Assert.Equal("Kim", login.userName);
        }
    }

    /// <summary>The server stand-in, with the program's baseinfo.xml pointing at it.</summary>
    public sealed class ClientOnServer : IDisposable
    {
        /// <summary>
        /// Read once at construction so Dispose can restore the caller's value; a null restores the
        /// variable's absence.
        /// </summary>
        private readonly string m_dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        public readonly StubServer Server = new StubServer();
        /// <summary>
        /// The GUID in the folder name keeps separate runs from sharing or deleting each other's
        /// data.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "svctest_" + Guid.NewGuid().ToString("N"));

        public ClientOnServer()
        {
            Directory.CreateDirectory(Dir);
            // Only the protocol check URL and the group id are written; the group id "local" comes
            // back later as the request header's mobileId.
            File.WriteAllText(Path.Combine(Dir, "baseinfo.xml"),
                "<baseinfo><protocolcheck>" + Server.BaseUrl + "protocolcheck</protocolcheck><groupid>local</groupid></baseinfo>");
            // Program.Main sets the program's folder, where baseinfo.xml lies; the user's local
            // data (the databases among them) goes below this folder too (Mono reads XDG_DATA_HOME).
            typeof(Program).GetProperty("Dir").SetValue(null, Dir);
            // From here on, LocalApplicationData resolves inside Dir under Mono, so the databases
            // land in the temporary folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dir);
        }

        public void Dispose()
        {
            // The environment is restored first, then the server process is stopped, and the
            // folder is deleted recursively together with any databases and downloads made inside
            // it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", m_dataHome);
            Server.Dispose();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>One server stand-in for every class of this collection: the client caches the protocol check's address.</summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ClientOnServer> { }

    /// <summary>The client's own requests against the server stand-in (stubs/server).</summary>
    [Collection("server")]
    public class ServiceOnServerTests
    {
        private readonly StubServer m_server;

        /// <summary>
        /// xUnit passes in the one shared fixture instance, so every test in the collection talks
        /// to the same server process.
        /// </summary>
        public ServiceOnServerTests(ClientOnServer client)
        {
            m_server = client.Server;
            // Other tests point the program's folder elsewhere.
            typeof(Program).GetProperty("Dir").SetValue(null, client.Dir);
            // DataBase.Dir is set again for each test class, and the folder is created because a
            // test may write files into it before any database exists.
            DataBase.Dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.SQLITE_PATH);
            Directory.CreateDirectory(DataBase.Dir);
        }

        /// <summary>
        /// The protocol check must run before the login, since the login's URL comes from the
        /// protocol table that the check fills.
        /// </summary>
        private static void Login(string id, string pw)
        {
            var dic = new Dictionary<string, string> { { "loginId", id }, { "passwd", pw } };
            // As at the program's start: nobody is logged in yet (other tests leave a login behind).
            typeof(UserInfo).GetField("m_loginInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            GetProtocolCheckRequest.GetProtoclCheck(dic);
            LoginRequest.SetLogin(dic);
        }

        [Fact]
        public void LogsInThroughTheProtocolListAndFailsWithAWrongPassword()
        {
            Login("kim", "kim1234");

            // The protocol table's URLs are the server's base address plus "api/" and the protocol
            // id.
            Assert.Equal(m_server.BaseUrl + "api/P076", ProtocolInfo.GetProtocolUrl("P076"));
            Assert.Equal("100", UserInfo.loginInfo.empSeq);
            Assert.Equal("SESSION", UserInfo.SeesionCookie.Name);
            // A rejected login throws DefaultServiceException carrying the server's result code
            // and message rather than returning an empty login.
            var ex = Assert.Throws<DefaultServiceException>(() => Login("kim", "wrong"));
            Assert.Equal("UC0001", ex.ResultCode);
            Assert.Equal("The ID or password is incorrect.", ex.Message);
        }

        [Fact]
        public void ARequestCarriesTheLoginInItsHeaderAndTheUsersCompanyInItsBody()
        {
            Login("kim", "kim1234");
            var request = new MainCountRequest();

            // The header is built from the pId passed in plus the current login state, so Login
            // must have run first.
            var header = request.makeServiceRequestHeader(new Dictionary<string, string> { { "pId", "P062" } });
            var body = request.makeServiceRequsetBody(new Dictionary<string, string>(), null);

            // pId is passed through, mobileId comes from baseinfo.xml's groupid, loginId and token
            // come from the login, and osType and appType are fixed values.
            Assert.Equal(new[] { "P062", "local", "kim", UserInfo.loginInfo.token, "windows", "13" },
                new[] { header["pId"], header["mobileId"], header["loginId"], header["token"], header["osType"], header["appType"] });
            // tId varies per request, so only its presence is checked.
            Assert.False(string.IsNullOrEmpty(header["tId"]));
            Assert.Equal("10", ((Company)body["companyInfo"]).deptSeq);
        }

        [Fact]
        public void APasswordPolicyAnswerBlocksTheLoginWithItsMessage()
        {
            // A one-shot listener on another free port serves a single login answer whose
            // passwdStatusCode is "C", so the test needs no change to the stub server.
            var listener = new HttpListener();
            string url = m_server.BaseUrl.Replace(m_server.HttpPort.ToString(), FreePort()) + "policy/";
            listener.Prefixes.Add(url);
            listener.Start();
            // GetContext blocks until a request arrives, so it runs on a worker task while
            // SetLogin makes the call on this thread.
            Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                byte[] answer = Encoding.UTF8.GetBytes("{\"resultCode\":\"0\",\"result\":{\"empSeq\":\"100\",\"passwdStatusCode\":\"C\",\"passwdStatus\":{\"message\":\"Change your password.\"}}}");
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            });
            // Pointing P076 at the listener redirects SetLogin's request there without running the
            // protocol check.
            ProtocolInfo.Protocol["P076"] = new Protocol { protocolId = "P076", protocolUrl = url };

            var ex = Assert.Throws<DefaultServiceException>(() => LoginRequest.SetLogin(new Dictionary<string, string> { { "loginId", "kim" }, { "passwd", "kim1234" } }));
            listener.Stop();

            Assert.Equal("PASSWD_POLICY", ex.ResultCode);
            Assert.Equal("Change your password.", ex.Message);
        }

        /// <summary>
        /// Binding port 0 makes the OS choose an unused loopback port, which is read back and
        /// released for the listener.
        /// </summary>
        private static string FreePort()
        {
            var tcp = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            return port.ToString();
        }

        [Fact]
        public void DownloadsTheOrgChartAndReadsItsPeople()
        {
            Login("kim", "kim1234");
            // Called with empty dictionaries; the test then expects employee 101 in the local org
            // database.
            MainCountRequest.SetMainCount(new Dictionary<string, string>(), new Dictionary<string, object>(), true);

            var lee = DB.Org.Emp.OrgEmpList().Single(e => e.EmpSeq == "101");
            Assert.Equal("Lee Jiwon", lee.EmpName);
            Assert.Equal("Development", lee.DeptName);
        }

        [Fact]
        public void ChatsSentToANewRoomAreListedAndASecretOneOnlyEncrypted()
        {
            Login("kim", "kim1234");
            // The receivers are the logged-in user (100) and employee 101.
            var room = new Dictionary<string, object> { { "receiver", new List<InsertRoomReceiver> { new InsertRoomReceiver { empSeq = "100" }, new InsertRoomReceiver { empSeq = "101" } } } };
            InsertRoomRequest.SetInsertRoom(new Dictionary<string, string> { { "roomType", "2" }, { "projectId", "" }, { "roomTitle", "" } }, room);
            // The request classes return their results through the dictionary passed in, here
            // under "insertRoomResult".
            string roomId = ((InsertRoomResult)room["insertRoomResult"]).roomId;

            new ChatSendRequest().SetChatSend(new Dictionary<string, string> { { "roomId", roomId }, { "empName", "Kim" }, { "content", "hello" }, { "contentType", "0" } }, new Dictionary<string, object>());
            // The true argument makes this a secret chat, which the server lists with talkSecuYn
            // "Y" and encrypted content.
            new ChatSendRequest(true).SetChatSend(new Dictionary<string, string> { { "roomId", roomId }, { "empName", "Kim" }, { "content", "psst" }, { "contentType", "0" } }, new Dictionary<string, object>());

            // The chat list's rows hold view types that do not load here (no WPF): its answer is
            // read as the client's ChatListRequest reads it.
            var chats = m_server.Call("P082", new { roomId, timeStamp = "0", reqType = "2", reqSubType = "N", pageSize = "20" }, UserInfo.loginInfo.token)["result"]["chatList"]
                .OrderBy(c => (long)c["timeStamp"]).ToList();
            Assert.Equal("hello", (string)chats[0]["content"]);
            Assert.Equal("Y", (string)chats[1]["talkSecuYn"]);
            Assert.NotEqual("psst", (string)chats[1]["content"]);
            // Decryption takes the room id, so the secret text is only readable for the room it
            // was sent to.
            Assert.Equal("psst", DZEncrypt.DZAES.DecryptSecuMsg(roomId, (string)chats[1]["content"], true));
        }

        [Fact]
        public void AnUploadedFileDownloadsAgain()
        {
            Login("kim", "kim1234");
            // The file is written below DataBase.Dir, inside the fixture's folder, so it is
            // deleted with it.
            string file = Path.Combine(DataBase.Dir, "notes.txt");
            File.WriteAllText(file, "file body");
            var upload = new Dictionary<string, object>();
            AttachFileUploadRequest.SetAttachFile(new Dictionary<string, string> { { "pathSeq", "800" }, { "empSeq", "100" }, { "fileId", "" }, { "roomId", "" }, { "contentType", "1" },
                { AttachFileUploadRequest.UPLOAD_TYPE, AttachFileUploadRequest.UPLOAD_TYPE_CHAT }, { "attachFileUpload", file } }, upload);

            // GetAttachFile writes the download address back into this same dictionary under
            // "getUrl".
            var download = new Dictionary<string, string> { { "fileId", ((AttachFilUploadResult)upload["attachFileUploadResult"]).fileId }, { "fileSn", "0" }, { "pathSeq", "800" } };
            new AttachFileDownloadRequest().GetAttachFile(download);
            using (var context = new Service.Http.HttpContext { URL = download["getUrl"], LocalFilePath = file + ".down" })
            {
                Service.Http.HttpClient.DoFileDownload(context);
            }

            Assert.Equal("file body", File.ReadAllText(file + ".down"));

            // A first download into the default download folder makes the folder.
            SettingInfo.AppSettingInfo.FILE_DOWN_PATH = Path.Combine(DataBase.Dir, "down" + Guid.NewGuid().ToString("N"));
            string saved = Path.Combine(SettingInfo.AppSettingInfo.FILE_DOWN_PATH, "notes.txt");
            using (var context = new Service.Http.HttpContext { URL = download["getUrl"], LocalFilePath = saved })
            {
                Service.Http.HttpClient.DoFileDownload(context);
            }
            Assert.Equal("file body", File.ReadAllText(saved));
        }

        [Fact]
        public void APostSentReachesTheReceiversBox()
        {
            Login("kim", "kim1234");
            // The receivers are passed as an array of employee seqs, here only 101.
            SendMessageRequest.SetSendMessage(new Dictionary<string, string> { { "content", "meeting at 3" }, { "contentType", "0" }, { "secuYn", "N" }, { "receiptYn", "N" }, { "reserveDate", "" }, { "fileId", "" }, { "linkMsgId", "" } },
                new Dictionary<string, object> { { "recvEmpSeq", new[] { "101" } } });

            // Logging in again as the receiver reruns the protocol check and replaces the static
            // login and token.
            Login("lee", "lee1234");
            var unread = new Dictionary<string, object>();
            new MessageUnReadCountRequest().SetMessageUnReadCount(new Dictionary<string, string>(), unread);

            // The count comes back as a string, and "1" matches the single post sent above.
            Assert.Equal("1", ((MessageUnReadCountResult)unread["msgUnreadCnt"]).count);
            // The box's rows hold view types that do not load here (no WPF): its answer is read raw.
            var box = m_server.Call("P245", new { timeStamp = "0", reqType = "1", reqSubType = "N", searchType = "2", searchKind = "0", searchWord = "", pageSize = "30" }, UserInfo.loginInfo.token);
            Assert.Equal("meeting at 3", (string)box["result"]["messageList"][0]["content"]);
        }
    }
}
