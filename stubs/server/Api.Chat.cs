// Stand-in for the messenger server (stubs/): rooms, chats, read state and room notices.
// Pushes to each member: 003 a room's chats changed (subType 1 new, 2 withdrawn), 004 the room
// list changed (1 new room or invite, 2 someone left, 3 new owner, 4 title), 001 a notice of a new
// chat; to me: 002 my chats read (1) or deleted (2), 004 subType 5 my room alarm, 005 counts
// changed, 007 several rooms changed (1 cleared, 2 marked). To the room's topic, which the client subscribes to while the room is
// open (PushReceiver.EnterRoom): 003 subType 4 someone read up to a time, 5 the room notice changed.
using System.Text.Json.Nodes;

namespace StubServer;

public partial class Api
{
    private Room MyRoom(Emp me, string roomId)
    {
        Room room = s.Room(roomId ?? "");
        if (room == null || !room.Members.Contains(me.EmpSeq))
            throw new ApiError("UC0404", "The room does not exist or you are not a member.");
        return room;
    }

    /// <summary>The room list a room stands in, as pushes name it (notice data, 004): "B" the
    /// project rooms, "A" the others. The client opens a chat notice's room only for these two.</summary>
    private static string ListType(Room r) => r.ProjectId != "" ? "B" : "A";

    /// <summary>The lists the receiver has the room in, as P077 places it and pushes name them
    /// (MainForm.OutRoom): "RP" one-to-one or "RG" the normal list (every room), "B" the project
    /// list, "RM" (or "PP" for a project room) the marked list.</summary>
    private static IEnumerable<string> RoomLists(Room r, string m)
    {
        yield return r.Type is "1" or "5" ? "RP" : "RG";
        if (r.ProjectId != "") yield return "B";
        if (r.Marked.Contains(m)) yield return r.ProjectId != "" ? "PP" : "RM";
    }

    /// <summary>Push 004 to each of the people, with the room's title and the receiver's alarm: a
    /// new room or invite (1) and a member gone (2) once for each list the receiver has the room
    /// in (roomType), the others once, naming the last of them.</summary>
    private void NotifyRoomList(IEnumerable<string> emps, Room r, string subType, string empSeq)
    {
        foreach (string m in emps)
            foreach (string roomType in subType is "1" or "2" ? RoomLists(r, m) : RoomLists(r, m).TakeLast(1))
                Notify(new[] { m }, "004", new
                {
                    subType, roomId = r.Id, empSeq, roomTitle = r.Title, roomAlarmYn = r.AlarmOff.Contains(m) ? "N" : "Y", roomType
                });
    }

    private IEnumerable<ChatMsg> RoomChats(Room r, Emp me) => s.Chats.Where(c => c.RoomId == r.Id && !c.Deleted
        && !c.HiddenFor.Contains(me.EmpSeq) && c.Ts > r.ClearedTs.GetValueOrDefault(me.EmpSeq));

    private IEnumerable<ChatMsg> UnreadChats(Room r, Emp me) =>
        RoomChats(r, me).Where(c => c.Sender != me.EmpSeq && c.Ts > r.ReadTs.GetValueOrDefault(me.EmpSeq));

    /// <summary>A member; for a chat (P082) the read time is "0" while the member has not read up
    /// to it, so the client counts the chat's unread members from these.</summary>
    private object Receiver(Room r, string empSeq, ChatMsg chat = null)
    {
        Emp e = s.Emp(empSeq);
        long read = r.ReadTs.GetValueOrDefault(empSeq);
        if (chat != null && read < chat.Ts) read = 0;
        return new
        {
            empSeq, empName = e?.Name, positionName = e == null ? "" : s.PositionName(e), readTimeStamp = read.ToString(),
            email = e?.Email, mobile = e?.Mobile
        };
    }

    private object RoomJson(Room r, Emp me)
    {
        ChatMsg last = RoomChats(r, me).OrderByDescending(c => c.Ts).FirstOrDefault();
        long ts = last?.Ts ?? r.ReadTs.Values.DefaultIfEmpty(0).Min();
        return new
        {
            roomId = r.Id, roomType = r.Type, roomTitle = r.Title, projectId = r.ProjectId, roomLeaderEmpSeq = r.Leader,
            roomAlarmYn = r.AlarmOff.Contains(me.EmpSeq) ? "N" : "Y", markYn = r.Marked.Contains(me.EmpSeq) ? "Y" : "N",
            unReadCount = UnreadChats(r, me).Count().ToString(), timeStamp = ts.ToString(), lastChatTimeStamp = ts.ToString(),
            lastChat = last?.Content ?? "", contentType = last?.ContentType ?? "", emoticonId = last?.EmoticonId ?? "",
            sendEmpSeq = last?.Sender ?? "", sendEmpName = last?.SenderName ?? "", lastChatSendEmpSeq = last?.Sender ?? "",
            lastChatIsTalkSecuYn = last?.TalkSecuYn ?? "N", fileDelYn = "N",
            lastReadTime = r.ReadTs.GetValueOrDefault(me.EmpSeq).ToString(),
            receiver = r.Members.Select(m => Receiver(r, m)).ToList()
        };
    }

    /// <summary>A chat as P082 lists it; a withdrawn chat stays in the list as contentType "7".</summary>
    private object ChatJson(ChatMsg c, Room r) => new
    {
        chatId = c.Id, roomId = c.RoomId, roomType = r.Type, chatType = c.ChatType, timeStamp = c.Ts.ToString(), sendEmpSeq = c.Sender,
        sendEmpName = c.SenderName, content = c.Deleted ? "" : c.Content, contentType = c.Deleted ? "7" : c.ContentType,
        emoticonId = c.EmoticonId ?? "", link = c.Link, talkSecuYn = c.TalkSecuYn ?? "N", fileDelYn = "N",
        unReadUserCount = r.Members.Count(m => m != c.Sender && r.ReadTs.GetValueOrDefault(m) < c.Ts).ToString(),
        receiver = r.Members.Select(m => Receiver(r, m, c)).ToList(),
        file = c.File == null || c.Deleted ? null : new
        {
            fileId = c.File.Id, fileSn = c.File.Sn.ToString(), pathSeq = "800", originalFileName = BaseName(c.File.Name),
            fileExtsn = Extension(c.File.Name), fileSize = c.File.Size.ToString(), fileDelYn = "N"
        }
    };

    private ChatMsg AddChat(Emp me, Room room, string content, string contentType, string emoticonId, JsonNode link, string secuYn, FileRec file, List<string> mentions)
    {
        var chat = new ChatMsg
        {
            Id = s.NextId("C"), RoomId = room.Id, Sender = me.EmpSeq, SenderName = me.Name, Content = content ?? "", ContentType = contentType,
            EmoticonId = emoticonId, Link = link?.DeepClone(), TalkSecuYn = secuYn, File = file, Ts = s.Now()
        };
        if (file != null) file.ChatId = chat.Id;
        // Sending reads the room up to the new chat: the members with the room open are told, as by P342.
        long from = room.ReadTs.GetValueOrDefault(me.EmpSeq);
        if (RoomChats(room, me).Any(c => c.Sender != me.EmpSeq && c.Ts > from))
            NotifyRoom(room, "003", new { subType = "4", roomId = room.Id, empSeq = me.EmpSeq, fromTimeStamp = from.ToString(), toTimeStamp = chat.Ts.ToString() });
        s.Chats.Add(chat);
        room.ReadTs[me.EmpSeq] = chat.Ts;

        Notify(room.Members, "003", new { subType = "1", roomId = room.Id, chatId = chat.Id, empSeq = me.EmpSeq, fromTimeStamp = chat.Ts.ToString(), toTimeStamp = chat.Ts.ToString() });
        var data = new JsonObject { ["roomId"] = room.Id, ["roomType"] = ListType(room), ["chatId"] = chat.Id };
        string title = room.Title == "" ? me.Name : room.Title;
        foreach (string m in room.Members.Where(m => m != me.EmpSeq))
            SendNotice(new[] { m }, "TALK", mentions?.Contains(m) == true ? "TK002" : "TK001", me, title, chat.Content, data,
                mentions?.Contains(m) == true, !room.AlarmOff.Contains(m));
        return chat;
    }

    private object InsertRoom(Emp me, JsonNode b)
    {
        var members = new List<string> { me.EmpSeq };
        members.AddRange(Ids(b["receiver"], "empSeq").Where(e => s.Emp(e) != null && !members.Contains(e)));
        string leader = S(b, "roomLeaderEmpSeq");
        var room = new Room
        {
            Id = s.NextId("R"), Type = S(b, "roomType") ?? "1", Title = S(b, "roomTitle") ?? "", ProjectId = S(b, "projectId") ?? "",
            Leader = string.IsNullOrEmpty(leader) ? me.EmpSeq : leader, Members = members
        };
        long now = s.Now();
        foreach (string m in members) room.ReadTs[m] = now;
        s.Rooms.Add(room);
        NotifyRoomList(members, room, "1", me.EmpSeq);
        return new { roomId = room.Id, roomAlarmYn = "Y", timeStamp = now.ToString() };
    }

    private object RoomCheck(Emp me, JsonNode b)
    {
        var members = Ids(b["receiver"], "empSeq").Append(me.EmpSeq).Distinct().OrderBy(x => x).ToList();
        Room room = s.Rooms.FirstOrDefault(r => r.Type == (S(b, "roomType") ?? r.Type) && r.Members.OrderBy(x => x).SequenceEqual(members));
        return new { roomId = room?.Id ?? "" };
    }

    private object RoomDetail(Emp me, JsonNode b)
    {
        Room r = MyRoom(me, S(b, "roomId"));
        return new
        {
            roomLeaderEmpSeq = r.Leader, roomId = r.Id, roomType = r.Type, roomAlarmYn = r.AlarmOff.Contains(me.EmpSeq) ? "N" : "Y",
            roomTitle = r.Title, projectId = r.ProjectId, markYn = r.Marked.Contains(me.EmpSeq) ? "Y" : "N",
            receiver = r.Members.Select(m => Receiver(r, m)).ToList()
        };
    }

    private object RoomInfo(Emp me, JsonNode b) => new { roomInfo = RoomJson(MyRoom(me, S(b, "roomId")), me) };

    private object Rooms(Emp me, JsonNode b, Func<Room, bool> filter, bool inclusive = false)
    {
        var mine = s.Rooms.Where(r => r.Members.Contains(me.EmpSeq) && filter(r)).ToList();
        var (page, more) = Page(mine, r => RoomChats(r, me).Select(c => c.Ts).DefaultIfEmpty(r.ReadTs.Values.DefaultIfEmpty(0).Min()).Max(), b, inclusive: inclusive);
        return new { roomList = page.Select(r => RoomJson(r, me)).ToList(), moreYn = more, searchWord = S(b, "searchWord") ?? "" };
    }

    /// <summary>searchType "A" is all my rooms, "B" the project rooms, any other the marked ones.</summary>
    private static bool InList(Room r, Emp me, JsonNode b) =>
        S(b, "searchType") == "A" || (S(b, "searchType") == "B" ? r.ProjectId != "" : r.Marked.Contains(me.EmpSeq));

    private object RoomList(Emp me, JsonNode b) => Rooms(me, b, r => InList(r, me, b));

    private bool Matches(Room r, string word) => string.IsNullOrEmpty(word) || r.Title.Contains(word, StringComparison.OrdinalIgnoreCase)
        || r.Members.Any(m => s.Emp(m)?.Name.Contains(word, StringComparison.OrdinalIgnoreCase) == true);

    private object RoomListByName(Emp me, JsonNode b) => Rooms(me, b, r => Matches(r, S(b, "searchWord")) && InList(r, me, b));

    // The project room search asks for its next page with the last room's time less one.
    private object ProjectRoomList(Emp me, JsonNode b) => Rooms(me, b, r => r.ProjectId != "" && Matches(r, S(b, "searchWord")), inclusive: true);

    private object ChatSend(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        ChatMsg chat = AddChat(me, room, S(b, "content"), S(b, "contentType") ?? "0", S(b, "emoticonId"), b["link"], S(b, "talkSecuYn"),
            null, Ids(b["recvMentionEmpList"], "empSeq"));
        return new { chatId = chat.Id, roomId = room.Id, timeStamp = chat.Ts.ToString() };
    }

    /// <summary>P082: reqType "1" gives the chats after timeStamp, "2" those before it (all when "0");
    /// reqSubType "Y" takes in the chat at timeStamp itself.</summary>
    private object ChatList(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        long ts = L(b, "timeStamp");
        bool with = S(b, "reqSubType") == "Y";
        int size = I(b, "pageSize", 30);
        var all = s.Chats.Where(c => c.RoomId == room.Id && !c.HiddenFor.Contains(me.EmpSeq) && c.Ts > room.ClearedTs.GetValueOrDefault(me.EmpSeq))
            .OrderBy(c => c.Ts).ToList();
        List<ChatMsg> hit = S(b, "reqType") == "1"
            ? all.Where(c => with ? c.Ts >= ts : c.Ts > ts).ToList()
            : all.Where(c => ts <= 0 || (with ? c.Ts <= ts : c.Ts < ts)).ToList();
        var page = S(b, "reqType") == "1" ? hit.Take(size).ToList() : hit.Skip(Math.Max(0, hit.Count - size)).ToList();
        return new { moreYn = hit.Count > size ? "Y" : "N", chatList = page.Select(c => ChatJson(c, room)).ToList() };
    }

    private object ChatRead(Emp me, JsonNode b)
    {
        var ids = Ids(b["roomIds"], "roomId");
        long now = s.Now();
        foreach (Room r in s.Rooms.Where(r => r.Members.Contains(me.EmpSeq) && (S(b, "allReadYn") == "Y" || ids.Contains(r.Id))))
        {
            long from = r.ReadTs.GetValueOrDefault(me.EmpSeq);
            r.ReadTs[me.EmpSeq] = now;
            ChatMsg last = RoomChats(r, me).OrderByDescending(c => c.Ts).FirstOrDefault();
            NotifyRoom(r, "003", new { subType = "4", roomId = r.Id, empSeq = me.EmpSeq, fromTimeStamp = from.ToString(), toTimeStamp = now.ToString() });
            Notify(new[] { me.EmpSeq }, "002", new { subType = "1", roomId = r.Id, chatId = last?.Id ?? "", empSeq = me.EmpSeq });
        }
        Notify(new[] { me.EmpSeq }, "005", new { eventType = "TALK" });
        return new { timeStamp = now.ToString() };
    }

    /// <summary>P086: the people who have read the chat, with when they last read the room.</summary>
    private object ChatReadUsers(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        ChatMsg chat = s.Chats.FirstOrDefault(c => c.Id == S(b, "chatId") && c.RoomId == room.Id) ?? throw new ApiError("UC0404", "The chat does not exist.");
        return new
        {
            userList = room.Members.Where(m => m != chat.Sender && room.ReadTs.GetValueOrDefault(m) >= chat.Ts)
                .Select(m => new { empSeq = m, dt = room.ReadTs[m].ToString() }).ToList()
        };
    }

    private object ChatDelete(Emp me, JsonNode b)
    {
        var ids = Ids(b["delList"], "chatId");
        var done = s.Chats.Where(c => ids.Contains(c.Id) && s.Room(c.RoomId)?.Members.Contains(me.EmpSeq) == true).ToList();
        foreach (ChatMsg c in done)
        {
            c.HiddenFor.Add(me.EmpSeq);
            Notify(new[] { me.EmpSeq }, "002", new { subType = "2", roomId = c.RoomId, chatId = c.Id });
        }
        return new { chatList = done.Select(c => new { chatId = c.Id, delYn = "Y" }).ToList() };
    }

    /// <summary>P461: the sender withdraws chats for everyone in the room.</summary>
    private object ChatCollect(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        var ids = Ids(b["delList"], "chatId");
        foreach (ChatMsg c in s.Chats.Where(c => c.RoomId == room.Id && ids.Contains(c.Id)))
        {
            if (c.Sender != me.EmpSeq) throw new ApiError("UC0403", "Only the sender can withdraw a chat.");
            c.Deleted = true;
            Notify(room.Members, "003", new { subType = "2", roomId = room.Id, chatId = c.Id, empSeq = me.EmpSeq });
        }
        return new { };
    }

    private object ChatClear(Emp me, JsonNode b)
    {
        var ids = Ids(b["roomIdList"], "roomId");
        long now = s.Now();
        var rooms = s.Rooms.Where(r => r.Members.Contains(me.EmpSeq) && ids.Contains(r.Id)).ToList();
        foreach (Room r in rooms) r.ClearedTs[me.EmpSeq] = r.ReadTs[me.EmpSeq] = now;
        Notify(new[] { me.EmpSeq }, "007", new { subType = "1", empSeq = me.EmpSeq, roomIds = rooms.Select(r => r.Id).ToArray() });
        return new { };
    }

    /// <summary>P081: searchKind (FindItem) 1 the chats' content, 2 the chats a person sent, 3 the
    /// chats a person received, 4 file names; a person is given in searchEmpSeq (a list), or for a
    /// person who has left by name in searchWord. searchType picks the rooms as the room lists
    /// do (the find window searches the list it stands in).</summary>
    private object SearchChat(Emp me, JsonNode b)
    {
        string word = S(b, "searchWord") ?? "", roomId = S(b, "roomId"), kind = S(b, "searchKind");
        var emps = Ids(b["searchEmpSeq"], "empSeq");
        bool Person(string empSeq) => emps.Count > 0 ? emps.Contains(empSeq) : s.Emp(empSeq)?.Name.Contains(word, StringComparison.OrdinalIgnoreCase) == true;
        Func<ChatMsg, Room, bool> match = kind switch
        {
            "2" => (c, r) => Person(c.Sender),
            "3" => (c, r) => r.Members.Any(m => m != c.Sender && Person(m)),
            "4" => (c, r) => c.File != null && c.File.Name.Contains(word, StringComparison.OrdinalIgnoreCase),
            _ => (c, r) => c.Content.Contains(word, StringComparison.OrdinalIgnoreCase),
        };
        var hits = s.Rooms.Where(r => r.Members.Contains(me.EmpSeq) && (string.IsNullOrEmpty(roomId) || r.Id == roomId) && InList(r, me, b))
            .SelectMany(r => RoomChats(r, me).Select(c => (c, r)))
            .Where(x => match(x.c, x.r));
        // The chat search asks for its next page with the last chat's time less one.
        var (page, more) = Page(hits, x => x.c.Ts, b, inclusive: true);
        return new
        {
            chatList = page.Select(x => new
            {
                roomId = x.r.Id, roomType = x.r.Type, roomTitle = x.r.Title, chatType = x.c.ChatType, chatId = x.c.Id, timeStamp = x.c.Ts.ToString(),
                sendEmpSeq = x.c.Sender, sendEmpName = x.c.SenderName, content = x.c.Content, contentType = x.c.ContentType,
                emoticonId = x.c.EmoticonId ?? "", talkSecuYn = x.c.TalkSecuYn ?? "N", fileDelYn = "N",
                roomReceiver = x.r.Members.Select(m => new { empSeq = m }).ToList()
            }).ToList(),
            moreYn = more, searchWord = word
        };
    }

    private object RoomIn(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        long now = s.Now();
        foreach (string e in Ids(b["receiver"], "empSeq").Where(e => s.Emp(e) != null && !room.Members.Contains(e)))
        {
            room.Members.Add(e);
            room.ReadTs[e] = now;
        }
        NotifyRoomList(room.Members, room, "1", me.EmpSeq);
        return new { };
    }

    private void Leave(Room room, string empSeq)
    {
        var before = room.Members.ToList();
        room.Members.Remove(empSeq);
        if (room.Members.Count == 0) s.Rooms.Remove(room);
        else if (room.Leader == empSeq) room.Leader = room.Members[0];
        NotifyRoomList(before, room, "2", empSeq);
    }

    private object RoomOut(Emp me, JsonNode b)
    {
        foreach (string id in Ids(b["roomList"], "roomId")) Leave(MyRoom(me, id), me.EmpSeq);
        return new { };
    }

    private Room LeaderRoom(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        if (room.Leader != me.EmpSeq) throw new ApiError("UC0403", "Only the room owner can do this.");
        return room;
    }

    private object RoomForceOut(Emp me, JsonNode b)
    {
        Room room = LeaderRoom(me, b);
        string who = S(b, "outToEmpSeq");
        if (!room.Members.Contains(who)) throw new ApiError("UC0404", "The person is not in the room.");
        Leave(room, who);
        return new { };
    }

    private object RoomOwnerChange(Emp me, JsonNode b)
    {
        Room room = LeaderRoom(me, b);
        string who = S(b, "roomLeaderEmpSeq");
        if (!room.Members.Contains(who)) throw new ApiError("UC0404", "The person is not in the room.");
        room.Leader = who;
        NotifyRoomList(room.Members, room, "3", who);
        return new { };
    }

    private object RoomTitle(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        room.Title = S(b, "roomTitle") ?? "";
        NotifyRoomList(room.Members, room, "4", me.EmpSeq);
        return new { };
    }

    private object RoomAlarm(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        if (S(b, "roomAlarmYn") == "N") room.AlarmOff.Add(me.EmpSeq);
        else room.AlarmOff.Remove(me.EmpSeq);
        NotifyRoomList(new[] { me.EmpSeq }, room, "5", me.EmpSeq);
        return new { };
    }

    private object RoomMark(Emp me, JsonNode b)
    {
        var rooms = Ids(b["roomIds"], "roomId").Select(id => MyRoom(me, id)).ToList();
        foreach (Room r in rooms)
            if (S(b, "markYn") == "Y") r.Marked.Add(me.EmpSeq);
            else r.Marked.Remove(me.EmpSeq);
        Notify(new[] { me.EmpSeq }, "007", new { subType = "2", empSeq = me.EmpSeq, roomIds = rooms.Select(r => r.Id).ToArray() });
        return new { };
    }

    /// <summary>The room file window's filter: "I" images, "D" documents, "M" media, "O" other.</summary>
    private static string FileKind(string name)
    {
        string ext = Extension(name).ToLowerInvariant();
        if (new[] { "bmp", "gif", "jpeg", "jpg", "png", "tif" }.Contains(ext)) return "I";
        if (new[] { "doc", "docx", "hwp", "pdf", "ppt", "pptx", "rtf", "txt", "xls", "xlsx", "htm", "html" }.Contains(ext)) return "D";
        if (new[] { "asf", "avi", "flv", "mov", "mp3", "mp4", "mpeg", "mpg", "wav", "wma", "wmv" }.Contains(ext)) return "M";
        return "O";
    }

    private object RoomFiles(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        string word = S(b, "searchWord") ?? "";
        string type = S(b, "fileType") ?? "";
        var files = RoomChats(room, me).Where(c => c.File != null && c.File.Name.Contains(word, StringComparison.OrdinalIgnoreCase)
            && (type == "" || FileKind(c.File.Name) == type));
        var (page, more) = Page(files, c => c.Ts, b);
        return new
        {
            fileList = page.Select(c => new
            {
                // The client shows the upload date from timeStamp.
                timeStamp = c.Ts.ToString(), chatId = c.Id, fileId = c.File.Id, fileSn = c.File.Sn.ToString(), originalFileName = BaseName(c.File.Name),
                fileExtsn = Extension(c.File.Name), fileSize = c.File.Size.ToString(), fileDelYn = "N"
            }).ToList(),
            moreYn = more
        };
    }

    // ---- room notices ----

    private RoomNotice Notice(Emp me, JsonNode b)
    {
        RoomNotice n = s.Notices.FirstOrDefault(x => x.Id == S(b, "noticeId") && x.DelYn == "N") ?? throw new ApiError("UC0404", "The notice does not exist.");
        MyRoom(me, n.RoomId);
        return n;
    }

    /// <summary>A notice added, changed, switched off or deleted goes to the room as push 003, subType 5.</summary>
    private void NoticeChanged(RoomNotice n) => NotifyRoom(s.Room(n.RoomId), "003",
        new { subType = "5", roomId = n.RoomId, noticeId = n.Id, empSeq = n.EmpSeq, note = n.Note, noticeYn = n.NoticeYn, delYn = n.DelYn, timeStamp = n.Ts });

    private static object NoticeJson(RoomNotice n) => new { noticeId = n.Id, roomId = n.RoomId, empSeq = n.EmpSeq, note = n.Note, noticeYn = n.NoticeYn, delYn = n.DelYn, timeStamp = n.Ts.ToString() };

    private object NoticeAdd(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        foreach (RoomNotice old in s.Notices.Where(x => x.RoomId == room.Id)) old.NoticeYn = "N";
        var n = new RoomNotice { Id = s.NextId("N"), RoomId = room.Id, EmpSeq = me.EmpSeq, Note = S(b, "note") ?? "", Ts = s.Now() };
        s.Notices.Add(n);
        NoticeChanged(n);
        return new { noticeId = n.Id };
    }

    private object NoticeChange(Emp me, JsonNode b)
    {
        RoomNotice n = Notice(me, b);
        n.Note = S(b, "note") ?? "";
        n.Ts = s.Now();
        NoticeChanged(n);
        return new { };
    }

    private object NoticeDel(Emp me, JsonNode b)
    {
        RoomNotice n = Notice(me, b);
        n.DelYn = "Y";
        NoticeChanged(n);
        return new { };
    }

    private object NoticeDown(Emp me, JsonNode b)
    {
        RoomNotice n = Notice(me, b);
        n.NoticeYn = "N";
        NoticeChanged(n);
        return new { };
    }

    private object NoticeList(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        var (page, more) = Page(s.Notices.Where(n => n.RoomId == room.Id && n.DelYn == "N"), n => n.Ts, b);
        return new { noticeList = page.Select(NoticeJson).ToList(), moreYn = more };
    }

    private object NoticeTop(Emp me, JsonNode b)
    {
        Room room = MyRoom(me, S(b, "roomId"));
        RoomNotice n = s.Notices.Where(x => x.RoomId == room.Id && x.DelYn == "N" && x.NoticeYn == "Y").OrderByDescending(x => x.Ts).FirstOrDefault();
        return n == null ? null : NoticeJson(n);
    }
}
