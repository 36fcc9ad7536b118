/*
 * Each test starts its own StubServer, seeds data by calling protocols directly with tokens from
 * P076, and only then logs one user in through LogIn. LogIn fills the client's static ProtocolInfo
 * and UserInfo, and the client's request classes then send as the user stored there. AlertPage and
 * Unread wrap the new alert-list and alert-count requests. Like every request class here, they
 * read the parsed answer back from the object dictionary the request fills. Project rooms are not
 * checked because their answer type cannot load without WPF.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using Xunit;

namespace CysaRex.Tests
{
    /// <summary>
    /// The alert box, the chat search and the my-group form, through the requests they send,
    /// against the server stand-in. (Project rooms come back as Room, which holds WPF types and
    /// does not load under Mono.)
    /// </summary>
    public class AlertsAndSearchTests
    {
        /// <summary>The protocol table and the login answer, as the login window stores them.</summary>
        private static void LogIn(StubServer server, string loginId, string passwd)
        {
            // Program.Dir is static, so SetValue gets null as its target; it is pointed at the
            // test run's base folder before any client code runs.
            typeof(Program).GetProperty("Dir").SetValue(null, System.AppDomain.CurrentDomain.BaseDirectory);
            // The alert icons are pack:// addresses, a scheme WPF registers and Mono lacks.
            if (!System.UriParser.IsKnownScheme("pack"))
                System.UriParser.Register(new System.GenericUriParser(System.GenericUriParserOptions.GenericAuthority), "pack", -1);
            // The protocol table is fetched raw and keyed by protocolId, so
            // ProtocolInfo.GetProtocolUrl can look up addresses such as P477's later. A repeated
            // protocolId would make ToDictionary throw.
            using (var web = new WebClient())
                ProtocolInfo.Protocol = JsonConvert.DeserializeObject<GetProtocolResponse>(web.DownloadString(server.BaseUrl + "protocolcheck"))
                    .result.protocolList.ToDictionary(p => p.protocolId, p => p);
            // This is the same P076 call Token makes, so the stored login holds a fresh token for
            // this user. Only the result part of the answer is kept.
            UserInfo.loginInfo = JsonConvert.DeserializeObject<LoginResponse>(server.Call("P076", new { loginId, passwd }).ToString()).result;
        }

        /// <summary>
        /// Gives another user's token for seeding calls without touching UserInfo, so the login
        /// that LogIn stores afterwards is left alone.
        /// </summary>
        private static string Token(StubServer server, string loginId, string passwd)
        {
            return (string)server.Call("P076", new { loginId, passwd })["result"]["token"];
        }

        /// <summary>
        /// Asks for up to 50 alerts as the alert box does, with newYn "N" and the given mention
        /// filter. The empty timeStamp, reqType and reqSubType mean no starting point and no type
        /// filter are sent.
        /// </summary>
        private static List<AlertNew> AlertPage(string mentionYn)
        {
            // SetAlertNewList stores its parsed answer here under "alertListNewResult"; the cast
            // below fails if the key is missing.
            var objDic = new Dictionary<string, object>();
            new AlertNewListRequest().SetAlertNewList(new Dictionary<string, string>
            {
                ["timeStamp"] = "", ["reqType"] = "", ["reqSubType"] = "", ["pageSize"] = "50", ["newYn"] = "N", ["mentionYn"] = mentionYn
            }, objDic);
            return ((AlertListNewResult)objDic["alertListNewResult"]).alertList;
        }

        /// <summary>
        /// The count of unread alerts for one mention filter; "N" counts the plain alerts, and "Y"
        /// gave 0 where no mentions were sent.
        /// </summary>
        private static int Unread(string mentionYn)
        {
            var objDic = new Dictionary<string, object>();
            new AlertCntNewRequest().SetAlertCntNew(new Dictionary<string, string> { ["mentionYn"] = mentionYn }, objDic);
            return ((AlertCntNewResult)objDic["alertCntNewResult"]).alertCnt;
        }

        /// <summary>
        /// User 101 sends 100 a note and opens a one-to-one room with a contentType 8 chat whose
        /// link carries videoTalkRoomId roomId + "_1". Only then does 100 log in.
        /// </summary>
        [Fact]
        public void APostsAlertAndAVideoTalkOpenTheirPagesInTheBrowser()
        {
            using (var server = new StubServer())
            {
                string lee = Token(server, "lee", "lee1234");
                server.Call("P247", new { recvEmpSeq = new[] { "100" }, content = "minutes of Monday" }, lee);
                string roomId = (string)server.Call("P078", new { roomType = "1", projectId = "", roomTitle = "", receiver = new[] { new { empSeq = "100" } } }, lee)["result"]["roomId"];
                server.Call("P079", new { roomId, content = "", contentType = "8", link = new { eventType = "", data = new { videoTalkRoomId = roomId + "_1" } } }, lee);
                LogIn(server, "kim", "kim1234");

                // AlertNewControl.OpenLink: the alert's page, signed on with a link token.
                AlertNew alert = AlertPage("N").Single();
                // The fields are those AlertNewControl.OpenLink passes; OpenLink resolves the
                // alert's url with a link token and returns the page, which must carry the note's
                // text.
                Assert.Contains("minutes of Monday", MainWindowTests.OpenLink(new Dictionary<string, string>
                {
                    ["linkType"] = "A", ["lSeq"] = alert.alertId, ["eventType"] = alert.eventType, ["eventSubType"] = alert.eventSubType, ["urlPath"] = alert.url
                }));
                // MsgMain's video talk opens P477's page for the room.
                using (var web = new WebClient())
                    Assert.Contains("Lee Jiwon", web.DownloadString(ProtocolInfo.GetProtocolUrl("P477") + "/?room=" + roomId + "_1&name=Kim&type=9"));
            }
        }

        /// <summary>
        /// User 100 sends two notes to 101, and 101 logs in to read them.
        /// </summary>
        [Fact]
        public void AlertsAreListedNewestFirstAndReadOneByOneOrAllAtOnce()
        {
            using (var server = new StubServer())
            {
                string kim = Token(server, "kim", "kim1234");
                server.Call("P247", new { recvEmpSeq = new[] { "101" }, content = "first" }, kim);
                server.Call("P247", new { recvEmpSeq = new[] { "101" }, content = "second" }, kim);
                LogIn(server, "lee", "lee1234");

                List<AlertNew> alerts = AlertPage("N");
                // Newest first: "second" was sent after "first", so it heads the list.
                Assert.Equal(new[] { "second", "first" }, alerts.Select(a => a.alertContent));
                Assert.All(alerts, a => Assert.False(a.readYn));
                Assert.Equal(2, Unread("N"));
                // Neither note is a mention, so the mention filter counts nothing.
                Assert.Equal(0, Unread("Y"));

                // AlertReadNewRequest takes the ids to mark from the object dictionary's
                // "alertIds", not from the string parameters, which stay empty. alerts[0] is the
                // newest, "second".
                var objDic = new Dictionary<string, object> { ["alertIds"] = new List<string> { alerts[0].alertId } };
                new AlertReadNewRequest().SetAlertReadNew(new Dictionary<string, string>(), objDic);
                Assert.Equal(1, Unread("N"));
                // Marking one alert keeps the order, so the page reads true for "second" and false
                // for "first".
                Assert.Equal(new[] { true, false }, AlertPage("N").Select(a => a.readYn));

                // Read-all with mentionYn "N" marks the remaining alert; the empty result
                // dictionary is not read.
                new AlertReadAllNewRequest().SetAlertReadAllNew(new Dictionary<string, string> { ["mentionYn"] = "N" }, new Dictionary<string, object>());
                Assert.Equal(0, Unread("N"));
                Assert.All(AlertPage("N"), a => Assert.True(a.readYn));
            }
        }

        /// <summary>AlertControl's pages of the first alert list (P188): the client parses each
        /// createDate, and asks for the next page with the syncTime the first one gave.</summary>
        [Fact]
        public void TheFirstAlertListPagesByNumberFromItsSyncTime()
        {
            using (var server = new StubServer())
            {
                string kim = Token(server, "kim", "kim1234");
                server.Call("P247", new { recvEmpSeq = new[] { "101" }, content = "first" }, kim);
                server.Call("P247", new { recvEmpSeq = new[] { "101" }, content = "second" }, kim);
                LogIn(server, "lee", "lee1234");

                // With pageSize "1" each page holds one alert, so page numbers step through the
                // list one alert at a time.
                AlertListResult Page(string syncTime, string pageNum)
                {
                    var objDic = new Dictionary<string, object>();
                    AlertListRequest.SetAlertList(new Dictionary<string, string> { ["syncTime"] = syncTime, ["pageNum"] = pageNum, ["pageSize"] = "1" }, objDic);
                    return (AlertListResult)objDic["alertListResult"];
                }
                // The first page is asked with an empty syncTime and gives the syncTime that later
                // pages pass back.
                AlertListResult one = Page("", "1");
                // A third note arrives between the two pages.
                server.Call("P247", new { recvEmpSeq = new[] { "101" }, content = "third" }, kim);
                // Page 2 is asked from the first page's syncTime, so the list stays as it was at
                // page 1. Counting from the newest, "third" would fill page 2 with "second"; with
                // the syncTime, page 2 is "first".
                AlertListResult two = Page(one.syncTime, "2");

                // Page 1 holds "second" with moreYn "Y"; page 2 holds "first" with moreYn "N",
                // since "third" falls after the syncTime and is not counted.
                Assert.Equal(new[] { "second", "Y", "first", "N" }, new[] { one.alertList.Single().alertContents, one.moreYn, two.alertList.Single().alertContents, two.moreYn });

                // A row without a creation date is read too, and sorts first.
                var undated = JsonConvert.DeserializeObject<AlertListResponse>("{\"result\":{\"alertList\":[{\"alertSeq\":\"9\",\"createDate\":\"\"}]}}");
                // An empty createDate gives sortTimeStamp 0 instead of failing to parse, so the
                // row sorts before every dated one.
                Assert.Equal(0, undated.result.alertList.Single().sortTimeStamp);
            }
        }

        /// <summary>
        /// User 100 opens a roomType "2" room with 101 and sends two chats; 101 then searches as
        /// FindControl does.
        /// </summary>
        [Fact]
        public void ChatSearchFindsTheWordInTheUsersRooms()
        {
            using (var server = new StubServer())
            {
                string kim = Token(server, "kim", "kim1234");
                string roomId = (string)server.Call("P078", new { roomType = "2", projectId = "", roomTitle = "", receiver = new[] { new { empSeq = "101" } } }, kim)["result"]["roomId"];
                server.Call("P079", new { roomId, content = "lunch at noon", contentType = "0" }, kim);
                server.Call("P079", new { roomId, content = "see you", contentType = "0" }, kim);
                LogIn(server, "lee", "lee1234");

                // As FindControl asks for a chat content search (FindItem.Content).
                var objDic = new Dictionary<string, object>();
                // searchKind "1" is the content search: only "lunch at noon" holds the word, so
                // exactly one chat comes back, from that room.
                SearchChatListRequest.SetSearchChatList(new Dictionary<string, string>
                {
                    ["timeStamp"] = "0", ["searchKind"] = "1", ["searchType"] = "A", ["searchWord"] = "noon", ["pageSize"] = "20"
                }, objDic);
                var chats = ((SearchChatListResult)objDic["searchChatListResult"]).chatList;
                Assert.Equal(roomId, Assert.Single(chats).roomId);

                // A room search by name, read from its JSON, keeps its word and paging.
                var byName = JsonConvert.DeserializeObject<SearchRoomListByNameResponse>("{\"result\":{\"moreYn\":\"Y\",\"searchWord\":\"noon\"}}");
                // A room-by-name answer is read from JSON alone; both fields must survive
                // deserialisation.
                Assert.Equal(new[] { "noon", "Y" }, new[] { byName.result.searchWord, byName.result.moreYn });

                // As FindControl asks for the chats one person sent: the person's number in searchEmpSeq.
                server.Call("P079", new { roomId, content = "fine", contentType = "0" }, UserInfo.loginInfo.token);
                // searchKind "2" takes the sender's empSeq from the object dictionary's
                // "searchEmpSeq", not only from searchWord.
                objDic = new Dictionary<string, object> { ["searchEmpSeq"] = new[] { "100" } };
                SearchChatListRequest.SetSearchChatList(new Dictionary<string, string>
                {
                    ["timeStamp"] = "0", ["searchKind"] = "2", ["searchType"] = "A", ["searchWord"] = "100", ["pageSize"] = "20"
                }, objDic);
                chats = ((SearchChatListResult)objDic["searchChatListResult"]).chatList;
                // Only 100's two chats are found; 101's "fine" is left out.
                Assert.Equal(new[] { "100", "100" }, chats.Select(c => c.sendEmpSeq));
            }
        }

        /// <summary>
        /// roomType "5" is the secret room, and ChatSendRequest is built with true for it.
        /// </summary>
        [Fact]
        public void ASecretChatFoundBySearchReadsAsPlainText()
        {
            using (var server = new StubServer())
            {
                LogIn(server, "kim", "kim1234");
                string roomId = (string)server.Call("P078", new { roomType = "5", projectId = "", roomTitle = "", receiver = new[] { new { empSeq = "101" } } }, UserInfo.loginInfo.token)["result"]["roomId"];
                // As MsgMain sends in a secret room: the server keeps the text encrypted.
                new ChatSendRequest(true).SetChatSend(new Dictionary<string, string> { ["roomId"] = roomId, ["empName"] = "Kim", ["content"] = "psst", ["contentType"] = "0" }, new Dictionary<string, object>());

                // As FindControl asks for the chats one person sent.
                var objDic = new Dictionary<string, object> { ["searchEmpSeq"] = new[] { "100" } };
                SearchChatListRequest.SetSearchChatList(new Dictionary<string, string>
                {
                    ["timeStamp"] = "0", ["searchKind"] = "2", ["searchType"] = "A", ["searchWord"] = "100", ["pageSize"] = "20"
                }, objDic);
                // The search answer is read back through the client, and the chat's content comes
                // out as the plain "psst" that was sent.
                Assert.Equal("psst", Assert.Single(((SearchChatListResult)objDic["searchChatListResult"]).chatList).content);
            }
        }

        /// <summary>
        /// User 100 builds a group the way MyGrpForm does, in three requests that share the same
        /// dictionaries.
        /// </summary>
        [Fact]
        public void MyGroupIsCreatedWithItsMembersAndRenamed()
        {
            using (var server = new StubServer())
            {
                LogIn(server, "kim", "kim1234");

                // As MyGrpForm.SetNewGroup: the group, then its members under the id it was given.
                var qs = new Dictionary<string, string> { ["myGroupName"] = "Lunch" };
                var rs = new Dictionary<string, object>();
                // The insert gives back the new group's id in its result, and that id is needed
                // before members can be added.
                MyGroupInsertRequest.SetMyGorupInsert(qs, rs);
                qs["myGroupId"] = ((MyGroupInsertResult)rs["myGroupInsertResult"]).myGroupId;
                // The member insert reads its members from the object dictionary, each with empSeq
                // and deptSeq.
                rs["members"] = new[] { new Member { empSeq = "101", deptSeq = "11" }, new Member { empSeq = "102", deptSeq = "11" } };
                MyGroupMemberInsertRequest.SetMyGorupMemberInsert(qs, rs);

                // The update sends the same qs, so it carries the group id set above along with
                // the new name.
                qs["myGroupName"] = "Team lunch";
                MyGroupUpdateRequest.SetMyGorupUpdate(qs, new Dictionary<string, object>());

                // Read back as the server keeps it (the client's list request joins the org chart).
                var group = server.Call("P092", new { }, UserInfo.loginInfo.token)["result"]["myGroupList"].Single();
                // P092 is called raw because the client's own list request joins the org chart.
                Assert.Equal("Team lunch", (string)group["myGroupName"]);
                // The members are sorted before comparing, so the order the server keeps them in
                // does not matter.
                Assert.Equal(new[] { "101", "102" }, group["members"].Select(m => (string)m["empSeq"]).OrderBy(e => e));
            }
        }
    }
}
