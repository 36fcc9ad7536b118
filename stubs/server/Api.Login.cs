// Stand-in for the messenger server (stubs/): login, main counts, people's states, alerts, my
// groups, files, menu links, the web pages the client opens and the protocol table of handlers.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace StubServer;

public partial class Api
{
    private Dictionary<string, Func<Emp, JsonNode, object>> Handlers() => new()
    {
        ["P076"] = Login, ["P062"] = MainCount, ["P322"] = ClientInfoList, ["P323"] = ClientInfoUpdate,
        ["P187"] = AlertCount, ["P355"] = AlertCount, ["P188"] = AlertList, ["P356"] = AlertNewList,
        ["P189"] = AlertRead, ["P357"] = AlertRead, ["P360"] = AlertReadAll,
        ["P092"] = MyGroupList, ["P093"] = MyGroupInsert, ["P094"] = MyGroupUpdate, ["P095"] = MyGroupDelete,
        ["P096"] = MyGroupMemberInsert, ["P097"] = MyGroupMemberDelete,
        ["P085"] = AttachFileSave, ["P207"] = (me, b) => new { linkVersion = (int)s.Company["linkVersion"] },
        ["P294"] = (me, b) => new { url = "", noticeList = new List<object>() }, ["P426"] = PersonnelCard,
        ["P078"] = InsertRoom, ["P190"] = RoomCheck, ["P080"] = RoomDetail, ["P169"] = RoomInfo,
        ["P077"] = RoomList, ["P326"] = RoomListByName, ["P083"] = ProjectRoomList,
        ["P079"] = ChatSend, ["P082"] = ChatList, ["P342"] = ChatRead, ["P086"] = ChatReadUsers,
        ["P091"] = ChatDelete, ["P461"] = ChatCollect, ["P408"] = ChatClear, ["P081"] = SearchChat,
        ["P087"] = RoomIn, ["P088"] = RoomOut, ["P593"] = RoomForceOut, ["P592"] = RoomOwnerChange,
        ["P089"] = RoomTitle, ["P090"] = RoomAlarm, ["P331"] = RoomMark, ["P344"] = RoomFiles,
        ["P594"] = NoticeAdd, ["P597"] = NoticeChange, ["P596"] = NoticeDel, ["P598"] = NoticeDown,
        ["P595"] = NoticeList, ["P599"] = NoticeTop,
        ["P247"] = PostSend, ["P245"] = PostList, ["P246"] = PostDetail, ["P248"] = PostDelete,
        ["P319"] = PostCancel, ["P402"] = PostReserve, ["P511"] = PostCollect, ["P249"] = PostRead, ["P250"] = PostMark,
        ["P251"] = PostUnreadCount, ["P252"] = PostReceivers,
        // The people who stand in for the user.
        ["P253"] = (me, b) => new { agentList = me.Agents.Select(s.Emp).Where(e => e != null).Select(e => new
            { empSeq = e.EmpSeq, empName = e.Name, deptSeq = e.DeptSeq, deptName = s.Dept(e.DeptSeq)?.Name, positionName = s.PositionName(e) }).ToList() },
        // Menu links to other company systems, and a link's sign-on token for the web pages below
        // (sign-in services are not rebuilt).
        ["P206"] = MenuLinks, ["P208"] = (me, b) => new { linkSeq = S(b, "lSeq") ?? "", ssoToken = LinkToken(me, b) },
    };

    private object Company(Emp e) => new
    {
        compSeq = s.CompSeq, compName = (string)s.Company["compName"], bizSeq = (string)s.Company["bizSeq"],
        bizName = (string)s.Company["bizName"], deptSeq = e.DeptSeq, deptName = s.Dept(e.DeptSeq)?.Name,
        emailAddr = e.Email, emailDomain = (string)s.Company["emailDomain"], logoData = new List<object>()
    };

    /// <summary>The server version the login answers: the client turns on its newest paths by
    /// it (room owner and room notices from 5197, the link token above 3168, the new alert list
    /// from 404, the post box's reserved tab from 298); voice talk stays off below 999999.</summary>
    private const int SetupVersionSeq = 5197;

    private object Login(Emp _, JsonNode b)
    {
        Emp me = s.Emps.FirstOrDefault(e => e.LoginId == S(b, "loginId"));
        if (me == null || me.Passwd != S(b, "passwd"))
            throw new ApiError("UC0001", "The ID or password is incorrect.");

        // One login per person: an older session's token stops working and is told so by push 400.
        bool hadSession = s.Tokens.ContainsValue(me.EmpSeq);
        foreach (var old in s.Tokens.Where(t => t.Value == me.EmpSeq).ToList()) s.Tokens.Remove(old.Key);
        string token = Guid.NewGuid().ToString("N");
        s.Tokens[token] = me.EmpSeq;
        if (hadSession)
            Notify(new[] { me.EmpSeq }, "400", new { empSeq = me.EmpSeq, appType = S(b, "appType"), token });
        SetState(me, "connect", "Y");

        return new
        {
            LocalLoginTime = 0, currentTime = s.Now().ToString(),
            alertDic = new Dictionary<string, string>(), funcDic = new Dictionary<string, string> { ["MESSAGE"] = "Y", ["TALK"] = "Y" },
            compDomain = m_base.TrimEnd('/'), bdRollingYn = (string)s.Company["bdRollingYn"] ?? "N", groupSeq = s.GroupSeq, loginId = me.LoginId,
            compSeq = s.CompSeq, compName = (string)s.Company["compName"], bizSeq = (string)s.Company["bizSeq"], bizName = (string)s.Company["bizName"],
            deptSeq = me.DeptSeq, deptName = s.Dept(me.DeptSeq)?.Name, empSeq = me.EmpSeq, empName = me.Name,
            dutyCode = me.DutyCode, dutyName = s.DutyName(me), positionCode = me.PositionCode, positionName = s.PositionName(me),
            email = me.Email + "@" + (string)s.Company["emailDomain"], goToWorkYn = "N", setupVersionSeq = SetupVersionSeq, nativeLangCode = OrgDb.LangCode,
            password_yn = "Y", eaType = "", token, emailDomain = (string)s.Company["emailDomain"], useTwoFactorAuthenticationYn = me.QrMap != null ? "Y" : "N",
            optionList = s.Company["options"],
            companyList = new[] { Company(me) },
            mqttInfo = new { ip = "127.0.0.1", port = m_mqttPort.ToString(), id = me.LoginId, password = token, authYn = "Y", sslYn = "N", encryptionYn = "N" },
            passwdStatusCode = me.PasswdStatusCode, passwdStatus = me.PasswdMessage == null ? null : new { message = me.PasswdMessage },
            groupInfo = new Dictionary<string, string>(), qrMap = me.QrMap ?? new JsonObject()
        };
    }

    private object MainCount(Emp me, JsonNode b)
    {
        var rooms = s.Rooms.Where(r => r.Members.Contains(me.EmpSeq)).ToList();
        int Unread(IEnumerable<Room> list) => list.Sum(r => UnreadChats(r, me).Count());
        return new
        {
            normalCnt = Unread(rooms.Where(r => r.ProjectId == "")), projectCnt = Unread(rooms.Where(r => r.ProjectId != "")),
            talkMarkCnt = rooms.Count(r => r.Marked.Contains(me.EmpSeq)),
            orgChartURL = m_base + "org/BizBoxAOrg.sqlite", orgChartZipURL = "",
            // An empty date tells the client that its org chart is current.
            orgChartDt = S(b, "orgChartDt") == s.OrgChartDt ? "" : s.OrgChartDt,
            mailCnt = 0, eApprovalCnt = 0, eApprovalRefCnt = 0, boardCnt = 0, CalendarCnt = 0, faxCnt = 0, reportCnt = 0,
            alertCnt = s.Alerts.Count(a => a.EmpSeq == me.EmpSeq && a.ReadYn == "N"),
            messageCnt = VisiblePosts(me).Count(p => p.Recv.Contains(me.EmpSeq) && !p.ReadTs.ContainsKey(me.EmpSeq)),
            mentionCnt = s.Alerts.Count(a => a.EmpSeq == me.EmpSeq && a.ReadYn == "N" && a.MentionYn == "Y"),
        };
    }

    private void SetState(Emp me, string type, string value)
    {
        if (type == "connect") me.Connect = value;
        else if (type == "state") me.State = value;
        else me.StateMsg = value;
        Notify(s.Emps.Where(e => e != me).Select(e => e.EmpSeq), "300", new { empSeq = me.EmpSeq, connect = me.Connect, state = me.State, stateMsg = me.StateMsg });
    }

    /// <summary>A person's push connection came or went: their connect state follows (push 300).</summary>
    public void Connected(string loginId, bool on)
    {
        List<(List<string> targets, string type, object data)> pushes;
        lock (s.Lock)
        {
            Emp emp = s.Emps.FirstOrDefault(e => e.LoginId == loginId);
            if (emp != null && emp.Connect != (on ? "Y" : "N"))
                SetState(emp, "connect", on ? "Y" : "N");
            pushes = m_pending;
            m_pending = new();
        }
        foreach (var p in pushes) m_push.Send(p.targets, p.type, p.data);
    }

    private object ClientInfoList(Emp me, JsonNode b)
    {
        var ids = Ids(b["empSeqs"], "empSeq");
        return new
        {
            ClientInfoList = s.Emps.Where(e => ids.Count == 0 || ids.Contains(e.EmpSeq))
                .Select(e => new { EmpSeq = e.EmpSeq, Connect = e.Connect, State = e.State, stateMsg = e.StateMsg }).ToList()
        };
    }

    private object ClientInfoUpdate(Emp me, JsonNode b)
    {
        SetState(me, S(b, "type"), S(b, "value") ?? "");
        return new { };
    }

    // ---- alerts: the notices (001) of posts and of mentions in chats are kept as alerts of their receiver ----

    private void SendNotice(IEnumerable<string> emps, string eventType, string subType, Emp sender, string title, string content, JsonObject data, bool mention = false, bool alertYn = true)
    {
        // A post's notice carries the address of its page (MsgLogOn.do shows it).
        string url = S(data, "msgId") is string msgId ? "post/" + msgId : "";
        foreach (string empSeq in emps.Distinct())
        {
            if (eventType != "TALK" || mention)
                s.Alerts.Add(new Alert
                {
                    Seq = s.NextId(""), EmpSeq = empSeq, Sender = sender.EmpSeq, EventType = eventType, SubType = subType, Title = title, Contents = content,
                    Ts = s.Now(), Data = data.DeepClone().AsObject(), MentionYn = mention ? "Y" : "N", Url = url
                });
            Notify(new[] { empSeq }, "001", new
            {
                eventType, eventSubType = subType, notiType = "", url, webActionType = "",
                sender = new { empSeq = sender.EmpSeq },
                receiver = new Dictionary<string, object> { [empSeq] = new { lang = OrgDb.LangCode } },
                title = new Dictionary<string, string> { [OrgDb.LangCode] = title },
                content = new Dictionary<string, string> { [OrgDb.LangCode] = content },
                data, setting = new Dictionary<string, string> { ["alertYn"] = alertYn ? "Y" : "N", ["portalYn"] = "Y" }
            });
        }
    }

    private IEnumerable<Alert> MyAlerts(Emp me, JsonNode b) => s.Alerts.Where(a => a.EmpSeq == me.EmpSeq
        && (string.IsNullOrEmpty(S(b, "eventType")) || a.EventType == S(b, "eventType"))
        && (S(b, "mentionYn") != "Y" || a.MentionYn == "Y"));

    private object AlertCount(Emp me, JsonNode b) => new { alertCnt = MyAlerts(me, b).Count(a => a.ReadYn == "N") };

    /// <summary>P188: the alert list in its first form (data as text), paged by pageNum (from 1)
    /// over the alerts as they stood at syncTime: the first page's answer gives the syncTime that
    /// the next pages send back, so alerts that come meanwhile do not shift them. The client
    /// derives the title and the sort keys from eventSubType, alertSeq and createDate.</summary>
    private object AlertList(Emp me, JsonNode b)
    {
        long sync = L(b, "syncTime") > 0 ? L(b, "syncTime") : s.Now();
        int size = I(b, "pageSize", 50), num = I(b, "pageNum", 1);
        var all = MyAlerts(me, b).Where(a => a.Ts <= sync && (S(b, "newYn") != "Y" || a.ReadYn == "N")).OrderByDescending(a => a.Ts).ToList();
        return new
        {
            alertList = all.Skip((num - 1) * size).Take(size).Select(a => new
            {
                alertSeq = a.Seq, eventType = a.EventType, eventSubType = a.SubType,
                data = a.Data.ToJsonString(), alertContents = a.Contents, readYn = a.ReadYn, readDate = a.ReadDate,
                createDate = Date(a.Ts), seq = S(a.Data, "seq") ?? "", subSeq = "", urlPath = a.Url
            }).ToList(),
            syncTime = sync.ToString(), moreYn = all.Count > num * size ? "Y" : "N"
        };
    }

    /// <summary>P356: the alert list in its newer form (a message object, read date, sender).</summary>
    private object AlertNewList(Emp me, JsonNode b)
    {
        var (page, more) = Page(MyAlerts(me, b).Where(a => S(b, "newYn") != "Y" || a.ReadYn == "N"), a => a.Ts, b);
        return new
        {
            alertList = page.Select(a => new
            {
                alertId = a.Seq, eventType = a.EventType, eventSubType = a.SubType, webActionType = "", seq = S(a.Data, "seq") ?? "", subSeq = "",
                message = new { alertTitle = a.Title, alertContent = a.Contents }, data = a.Data, readDate = a.ReadDate,
                createDate = Date(a.Ts), createTime = a.Ts, senderSeq = a.Sender, mentionYn = a.MentionYn, url = a.Url
            }).ToList(),
            timeStamp = page.Count > 0 ? page[^1].Ts.ToString() : "0", moreYn = more
        };
    }

    private void Read(Alert a)
    {
        if (a.ReadYn == "Y") return;
        a.ReadYn = "Y";
        a.ReadDate = Date(s.Now());
    }

    private object AlertRead(Emp me, JsonNode b)
    {
        // A null list reads them all.
        JsonNode list = b["alertSeqList"] ?? b["alertIds"];
        var ids = Ids(list, "alertSeq", "alertId");
        foreach (Alert a in s.Alerts.Where(a => a.EmpSeq == me.EmpSeq && (list == null || ids.Contains(a.Seq)))) Read(a);
        Notify(new[] { me.EmpSeq }, "005", new { eventType = "ALERT" });
        return new { alertCnt = s.Alerts.Count(a => a.EmpSeq == me.EmpSeq && a.ReadYn == "N") };
    }

    private object AlertReadAll(Emp me, JsonNode b)
    {
        foreach (Alert a in MyAlerts(me, b)) Read(a);
        Notify(new[] { me.EmpSeq }, "005", new { eventType = "ALERT" });
        return new { alertCnt = 0 };
    }

    // ---- my groups ----

    private MyGroup Group(Emp me, string id) => s.Groups.FirstOrDefault(g => g.Owner == me.EmpSeq && g.Id == id)
        ?? throw new ApiError("UC0404", "The group does not exist.");

    private object GroupChanged(Emp me, object result)
    {
        Notify(new[] { me.EmpSeq }, "100", new { empSeq = me.EmpSeq });
        return result;
    }

    private object MyGroupList(Emp me, JsonNode b) => new
    {
        myGroupList = s.Groups.Where(g => g.Owner == me.EmpSeq).Select(g => new
        {
            myGroupId = g.Id, myGroupName = g.Name,
            members = g.Members.Select(m => s.Emp(m)).Where(e => e != null).Select(e => new { empSeq = e.EmpSeq, deptSeq = e.DeptSeq, compSeq = s.CompSeq }).ToList()
        }).ToList()
    };

    private object MyGroupInsert(Emp me, JsonNode b)
    {
        var g = new MyGroup { Id = s.NextId("G"), Owner = me.EmpSeq, Name = S(b, "myGroupName") };
        s.Groups.Add(g);
        return GroupChanged(me, new { myGroupId = g.Id });
    }

    private object MyGroupUpdate(Emp me, JsonNode b)
    {
        Group(me, S(b, "myGroupId")).Name = S(b, "myGroupName");
        return GroupChanged(me, new { });
    }

    private object MyGroupDelete(Emp me, JsonNode b)
    {
        var ids = Ids(b["delList"], "myGroupId");
        s.Groups.RemoveAll(g => g.Owner == me.EmpSeq && ids.Contains(g.Id));
        return GroupChanged(me, new { });
    }

    private object MyGroupMemberInsert(Emp me, JsonNode b)
    {
        MyGroup g = Group(me, S(b, "myGroupId"));
        foreach (string e in Ids(b["members"], "empSeq").Where(e => s.Emp(e) != null && !g.Members.Contains(e))) g.Members.Add(e);
        return GroupChanged(me, new { });
    }

    /// <summary>P097: delList holds, per group, the members to take out of it.</summary>
    private object MyGroupMemberDelete(Emp me, JsonNode b)
    {
        foreach (JsonNode item in b["delList"]?.AsArray() ?? new JsonArray())
        {
            MyGroup g = Group(me, S(item, "myGroupId"));
            foreach (string e in Ids(item["members"], "empSeq")) g.Members.Remove(e);
        }
        return GroupChanged(me, new { });
    }

    // ---- menu links, personnel cards and the web pages the client opens ----

    /// <summary>P206: the company's menu links, named in the asked language (linkNm holds every
    /// language); a sublink takes its parent's target and position.</summary>
    private object MenuLinks(Emp me, JsonNode b)
    {
        object Link(JsonNode l, JsonNode parent) => new
        {
            linkSeq = S(l, "linkSeq"), linkPosition = S(parent ?? l, "linkPosition"), linkKind = S(l, "linkKind"),
            linkNm = l["linkNm"], linkNativeNm = S(l["linkNm"], S(b, "langCode") ?? OrgDb.LangCode), msgTarget = S(parent ?? l, "msgTarget"),
            targetUrl = S(l, "targetUrl"), linkParam = S(l, "linkParam") ?? "", encryptSeq = "", compDomain = m_base.TrimEnd('/'),
            iconPath = S(l, "iconPath") ?? "", iconVer = "", mapKey = S(l, "mapKey") ?? "",
            subCnt = l["subLinkList"]?.AsArray().Count ?? 0, subLinkList = l["subLinkList"]?.AsArray().Select(x => Link(x, l)).ToList()
        };
        return new { linkList = s.Links.Select(l => Link(l, null)).ToList() };
    }

    /// <summary>A link token for the person (P208): the web pages take it as the sign-on and show
    /// the item that the request names.</summary>
    private string LinkToken(Emp me, JsonNode item)
    {
        string token = Guid.NewGuid().ToString("N");
        s.LinkTokens[token] = (me.EmpSeq, item.DeepClone());
        return token;
    }

    /// <summary>P426: a person's personnel card, opened as the page of a link token.</summary>
    private object PersonnelCard(Emp me, JsonNode b)
    {
        Emp target = s.Emp(S(b, "targetEmpSeq")) ?? throw new ApiError("UC0404", "The person does not exist.");
        string token = target.Card == null ? null : LinkToken(me, new JsonObject { ["linkType"] = "A", ["urlPath"] = "card/" + target.EmpSeq });
        return new
        {
            viewAuthYn = "Y", cardRegYn = target.Card == null ? "N" : "Y",
            filePath = token == null ? "" : $"{m_base}gw/MsgLogOn.do?linkType=A&ssoToken={token}&groupSeq={s.GroupSeq}"
        };
    }

    /// <summary>POST MsgBoardList.do (outside the protocol table; the body's header names the
    /// group and the login id): the board items the main window rolls, each naming its page.</summary>
    private void BoardList(HttpListenerContext ctx)
    {
        JsonNode header = JsonNode.Parse(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd())["header"];
        bool known;
        lock (s.Lock) known = S(header, "groupSeq") == s.GroupSeq && s.Emps.Any(e => e.LoginId == S(header, "loginId"));
        Write(ctx, known ? new
        {
            resultCode = "SUCCESS", resultMessage = "", result = s.Board.Select(i => (object)new
            {
                artTitle = S(i, "title"), eventType = "BOARD", eventSubType = "BO001", seq = S(i, "seq"), subSeq = "",
                linkType = "A", urlPath = "board/" + S(i, "seq"), lSeq = ""
            }).ToList()
        } : new { resultCode = "UC0002", resultMessage = "The login has expired. Please log in again.", result = (List<object>)null });
    }

    /// <summary>The pages the client opens in a browser, as plain HTML: MsgLogOn.do takes a link
    /// token (P208) and shows what its request named, a menu link by lSeq (an attendance link
    /// answers with the person and the time, as ComeLeaveRequest reads it) or an item by urlPath
    /// (post/{msgId}, board/{seq}, card/{empSeq}); P477 and P664 show the chat room of a video
    /// talk (?room=) or a shared screen (/r/{rtcRoomId}).</summary>
    private void WebPage(HttpListenerContext ctx, string path)
    {
        var q = ctx.Request.QueryString;
        (int status, string title, string text) page;
        object json = null;
        lock (s.Lock)
        {
            if (path.StartsWith("/page/"))
            {
                string rtc = path.StartsWith("/page/P664/r/") ? Uri.UnescapeDataString(path.Substring(13)) : null;
                ChatMsg chat = s.Chats.FirstOrDefault(c => !c.Deleted && (rtc != null ? S(c.Link?["data"], "rtcRoomId") == rtc
                    : path.StartsWith("/page/P477") && q["room"] != null && S(c.Link?["data"], "videoTalkRoomId") == q["room"]));
                Room room = chat == null ? null : s.Room(chat.RoomId);
                page = room == null ? (404, "Not found", "The talk does not exist.")
                    : (200, rtc != null ? "Shared screen" : "Video talk", $"{(room.Title == "" ? Names(room.Members) : room.Title)}: started by {chat.SenderName}" + (q["name"] != null ? $", {q["name"]} joins." : "."));
            }
            else if (!s.LinkTokens.TryGetValue(q["ssoToken"] ?? "", out var t) || q["groupSeq"] != s.GroupSeq)
                page = (403, "Sign-on failed", "The link token is not valid.");
            else
            {
                Emp me = s.Emp(t.EmpSeq);
                string[] item = (S(t.Item, "urlPath") ?? "").Split('/');
                JsonNode link = S(t.Item, "linkType") != "L" ? null
                    : s.Links.Concat(s.Links.SelectMany(l => l["subLinkList"]?.AsArray() ?? new JsonArray())).FirstOrDefault(l => S(l, "linkSeq") == S(t.Item, "lSeq"));
                Post post = item[0] == "post" ? VisiblePosts(me).FirstOrDefault(p => p.Id == item[^1]) : null;
                JsonNode board = item[0] == "board" ? s.Board.FirstOrDefault(i => S(i, "seq") == item[^1]) : null;
                Emp card = item[0] == "card" ? s.Emps.FirstOrDefault(e => e.EmpSeq == item[^1] && e.Card != null) : null;
                string name = S(link?["linkNm"], OrgDb.LangCode);
                if (S(link, "linkKind") == "A")
                    json = new { resultCode = "SUCCESS", resultMessage = $"{name}: {me.Name}, {DateTime.Now:HH:mm}", result = (object)null };
                page = link != null ? (200, name, $"Signed on as {me.Name}.")
                    : post != null ? (200, "Post from " + s.Emp(post.Sender)?.Name, post.SecuYn == "Y" ? "(secret post)" : post.Content)
                    : board != null ? (200, S(board, "title"), S(board, "content"))
                    : card != null ? (200, card.Name, $"{s.Dept(card.DeptSeq)?.Name}, {s.PositionName(card)}. {card.Card}")
                    : (404, "Not found", "The item does not exist.");
            }
        }
        if (json != null)
        {
            Write(ctx, json);
            return;
        }
        string html = $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode(page.title)}</title></head>"
            + $"<body><h1>{WebUtility.HtmlEncode(page.title)}</h1><p>{WebUtility.HtmlEncode(page.text)}</p></body></html>";
        byte[] bytes = Encoding.UTF8.GetBytes(html);
        ctx.Response.StatusCode = page.status;
        ctx.Response.ContentType = "text/html; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
    }

    // ---- files ----

    private Emp TokenEmp(string token)
    {
        lock (s.Lock) return s.Tokens.TryGetValue(token ?? "", out var empSeq) ? s.Emp(empSeq) : null;
    }

    /// <summary>P063: multipart upload of one or more files under one fileId (a given fileId takes
    /// the new files after its own); a file sent into a room also becomes a chat of that room.</summary>
    private void Upload(HttpListenerContext ctx)
    {
        var (fields, files) = Multipart.Read(ctx.Request);
        Emp me = TokenEmp(fields.GetValueOrDefault("token"));
        object answer;
        List<(List<string> targets, string type, object data)> pushes;
        lock (s.Lock)
        {
            if (me == null || files.Count == 0)
                answer = new { resultCode = "UC0002", resultMessage = me == null ? "The login has expired." : "No file was sent." };
            else
            {
                string id = fields.GetValueOrDefault("fileId");
                if (string.IsNullOrEmpty(id) || !s.Files.Any(f => f.Id == id && f.Uploader == me.EmpSeq))
                    id = s.NextId("F");
                Room room = s.Room(fields.GetValueOrDefault("roomId") ?? "");
                foreach (var (name, data) in files)
                {
                    FileRec f = SaveFile(me, id, name, data, room?.Id);
                    if (room != null && room.Members.Contains(me.EmpSeq))
                        AddChat(me, room, name, fields.GetValueOrDefault("contentType") ?? "1", null, null, "N", f, null);
                }
                answer = new { resultCode = "0", resultMessage = "", result = new { fileId = id } };
            }
            pushes = m_pending;
            m_pending = new();
        }
        Write(ctx, answer);
        foreach (var p in pushes) m_push.Send(p.targets, p.type, p.data);
    }

    private FileRec SaveFile(Emp me, string id, string name, byte[] data, string roomId)
    {
        var f = new FileRec { Id = id, Sn = s.FileGroup(id).Count, Name = name, RoomId = roomId, Uploader = me.EmpSeq, Size = data.Length, Ts = s.Now() };
        f.Path = Path.Combine(m_dataDir, f.Id + "_" + f.Sn);
        File.WriteAllBytes(f.Path, data);
        s.Files.Add(f);
        return f;
    }

    /// <summary>P084: the file's bytes, asked for with fileId and fileSn in the query or the form body.</summary>
    private void Download(HttpListenerContext ctx)
    {
        var query = System.Web.HttpUtility.ParseQueryString(ctx.Request.Url.Query);
        if (ctx.Request.HttpMethod == "POST" && ctx.Request.HasEntityBody)
            query.Add(System.Web.HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream).ReadToEnd()));
        FileRec f;
        lock (s.Lock)
            f = TokenEmp(query["token"]) == null ? null
                : s.FileGroup(query["fileId"] ?? "").FirstOrDefault(x => x.Sn.ToString() == (string.IsNullOrEmpty(query["fileSn"]) ? "0" : query["fileSn"]));
        if (f == null)
        {
            ctx.Response.StatusCode = 404;
            ctx.Response.Close();
            return;
        }
        WriteFile(ctx, f.Path, "application/octet-stream", f.Name);
    }

    /// <summary>P085: copies files (fileId and fileSn each) under a new fileId: into a room as new
    /// file chats there, or for a post that takes them again.</summary>
    private object AttachFileSave(Emp me, JsonNode b)
    {
        Room room = string.IsNullOrEmpty(S(b, "roomId")) ? null : MyRoom(me, S(b, "roomId"));
        string id = s.NextId("F");
        foreach (JsonNode item in b["fileList"]?.AsArray() ?? new JsonArray())
        {
            FileRec from = s.FileGroup(S(item, "fileId") ?? "").FirstOrDefault(f => f.Sn.ToString() == (S(item, "fileSn") ?? "0"))
                ?? throw new ApiError("UC0404", "The file does not exist.");
            FileRec copy = SaveFile(me, id, from.Name, File.ReadAllBytes(from.Path), room?.Id);
            if (room != null)
                AddChat(me, room, copy.Name, S(b, "contentType") ?? "1", null, null, "N", copy, null);
        }
        return new { fileId = id };
    }
}

/// <summary>A plain reader of multipart/form-data: text fields and the one file part.</summary>
public static class Multipart
{
    public static (Dictionary<string, string> fields, List<(string name, byte[] data)> files) Read(HttpListenerRequest request)
    {
        string boundary = "--" + request.ContentType.Split("boundary=")[1].Trim('"');
        byte[] all;
        using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); all = ms.ToArray(); }
        var latin = Encoding.Latin1.GetString(all);
        var fields = new Dictionary<string, string>();
        var files = new List<(string name, byte[] data)>();
        foreach (string part in latin.Split(boundary).Skip(1))
        {
            // The headers end at the first blank line: CRLF, or LF where the client's line end is
            // the system's (Mono on Linux).
            int crlf = part.IndexOf("\r\n\r\n"), lf = part.IndexOf("\n\n");
            int headerEnd = crlf < 0 || (lf >= 0 && lf < crlf) ? lf : crlf;
            if (headerEnd < 0) continue;
            string headers = part.Substring(0, headerEnd);
            string content = part.Substring(headerEnd + (headerEnd == lf ? 2 : 4));
            if (content.EndsWith("\r\n")) content = content[..^2];
            string name = Attr(headers, "name");
            string file = Attr(headers, "filename");
            if (file != null)
                files.Add((Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(file)), Encoding.Latin1.GetBytes(content)));
            else if (name != null)
                fields[name] = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(content));
        }
        return (fields, files);
    }

    private static string Attr(string headers, string key)
    {
        int i = headers.IndexOf(" " + key + "=\"");
        if (i < 0) i = headers.IndexOf(";" + key + "=\"");
        if (i < 0) return null;
        int start = i + key.Length + 3;
        return headers.Substring(start, headers.IndexOf('"', start) - start);
    }
}
