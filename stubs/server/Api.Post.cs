// Stand-in for the messenger server (stubs/): posts (notes sent to people) with their boxes,
// reservation, withdrawal and read receipts. Pushes: 001 a notice of the new post to its
// receivers (a reserved one's when its date comes), 006 to the sender of a post sent with a read
// receipt (receiptYn "Y") when a receiver reads it, 008 a post was withdrawn, 005 counts changed.
using System.Globalization;
using System.Text.Json.Nodes;

namespace StubServer;

public partial class Api
{
    /// <summary>A reserved post reaches its receivers once its date (yyyyMMddHHmm...) has come.</summary>
    private bool Delivered(Post p) => !p.Canceled && (string.IsNullOrEmpty(p.ReserveDate)
        || (DateTime.TryParseExact(p.ReserveDate.PadRight(14, '0')[..14], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) && d <= DateTime.Now));

    /// <summary>A withdrawn post is left out for its receivers, unless asked for (its detail says it was withdrawn).</summary>
    private IEnumerable<Post> VisiblePosts(Emp me, bool withdrawn = false) => s.Posts.Where(p => !p.DeletedBy.Contains(me.EmpSeq)
        && (p.Sender == me.EmpSeq || (p.Recv.Contains(me.EmpSeq) && Delivered(p) && (withdrawn || !p.Collected))));

    private string Names(IEnumerable<string> emps) => string.Join(", ", emps.Select(e => s.Emp(e)?.Name));

    /// <summary>A reservation's state as the post box reads it: -1 cancelled, 0 waiting, 1 sent.</summary>
    private string ReserveCode(Post p) => string.IsNullOrEmpty(p.ReserveDate) ? "" : p.Canceled ? "-1" : Delivered(p) ? "1" : "0";

    /// <summary>createDate as the client reads it: a reserved post's date, else when it was written.</summary>
    private static string CreateDate(Post p) => string.IsNullOrEmpty(p.ReserveDate) ? Date(p.Ts) : p.ReserveDate.PadRight(14, '0')[..14];

    /// <summary>msgType "1" is a post the user sent, "2" one the user received.</summary>
    private object PostJson(Post p, Emp me)
    {
        bool sent = p.Sender == me.EmpSeq;
        return new
        {
            msgId = p.Id, msgType = sent ? "1" : "2", content = p.Content, contentType = p.ContentType, sendEmpSeq = p.Sender,
            recvEmpSeq = p.Recv.ToArray(), secuYn = p.SecuYn, receiptYn = p.ReceiptYn,
            readYn = sent || p.ReadTs.ContainsKey(me.EmpSeq) ? "Y" : "N", fileYn = string.IsNullOrEmpty(p.FileId) ? "N" : "Y",
            reserveYn = string.IsNullOrEmpty(p.ReserveDate) ? "N" : "Y", reserveState = ReserveCode(p), reserveStateCode = ReserveCode(p),
            collectYn = p.Collected ? "Y" : "N", collectCallYn = sent && !p.Collected ? "Y" : "N", markYn = p.Marked.Contains(me.EmpSeq) ? "Y" : "N",
            timeStamp = p.Ts.ToString(), createDate = CreateDate(p)
        };
    }

    private object PostSend(Emp me, JsonNode b)
    {
        var recv = Ids(b["recvEmpSeq"], "empSeq").Where(e => s.Emp(e) != null).Distinct().ToList();
        if (recv.Count == 0) throw new ApiError("UC0400", "Choose at least one receiver.");
        // An edited reserved post comes with its msgId: that post takes what is sent and waits again.
        string msgId = S(b, "msgId");
        Post p = string.IsNullOrEmpty(msgId) ? new Post { Id = s.NextId("M"), Sender = me.EmpSeq, Ts = s.Now() } : MySentPost(me, msgId);
        p.Recv = recv;
        p.Content = S(b, "content") ?? "";
        p.ContentType = S(b, "contentType") ?? "0";
        p.SecuYn = S(b, "secuYn") ?? "N";
        p.ReceiptYn = S(b, "receiptYn") ?? "N";
        p.ReserveDate = S(b, "reserveDate") ?? "";
        p.FileId = S(b, "fileId") ?? "";
        p.Canceled = false;
        if (string.IsNullOrEmpty(msgId)) s.Posts.Add(p);
        if (Delivered(p)) PostArrived(p, me);
        else m_reserveTimer ??= new Timer(PostsDue, null, 1000, 1000);
        return new { msgId = p.Id };
    }

    /// <summary>A post goes out: its timeStamp becomes that time, so a revisited box (reqType "1") gets it.</summary>
    private void PostArrived(Post p, Emp sender)
    {
        p.Arrived = true;
        p.Ts = s.Now();
        SendNotice(p.Recv, "MESSAGE", "MS001", sender, sender.Name, p.SecuYn == "Y" ? "" : p.Content,
            new JsonObject { ["msgId"] = p.Id, ["msgType"] = "1", ["secuYn"] = p.SecuYn });
    }

    private Timer m_reserveTimer;

    /// <summary>Each second once a post is reserved: the reserved posts whose date has come reach their receivers.</summary>
    private void PostsDue(object state)
    {
        List<(List<string> targets, string type, object data)> pushes;
        lock (s.Lock)
        {
            foreach (Post p in s.Posts.Where(p => !p.Arrived && !p.Collected && Delivered(p)).ToList()) PostArrived(p, s.Emp(p.Sender));
            pushes = m_pending;
            m_pending = new();
        }
        foreach (var p in pushes)
            m_push.Send(p.targets, p.type, p.data);
    }

    /// <summary>P245: searchType 2 received, 1 sent (a reserved post once it has gone out, as the box
    /// shows reserveYn there), 3 unread, 4 marked, 5 reserved, 0 all (the post box's tabs).
    /// searchKind (PostFindControl) 1 the sender, 3 a receiver, a person given in searchEmpSeq (a
    /// list) or, for one who has left, by name in searchWord; 2 the content, 4 file names, 0 any.</summary>
    private object PostList(Emp me, JsonNode b)
    {
        string word = S(b, "searchWord") ?? "";
        var emps = Ids(b["searchEmpSeq"], "empSeq");
        bool Person(string empSeq) => emps.Count > 0 ? emps.Contains(empSeq) : s.Emp(empSeq)?.Name.Contains(word, StringComparison.OrdinalIgnoreCase) == true;
        bool Content(Post p) => p.Content.Contains(word, StringComparison.OrdinalIgnoreCase);
        bool FileNamed(Post p) => s.FileGroup(p.FileId ?? "").Any(f => f.Name.Contains(word, StringComparison.OrdinalIgnoreCase));
        Func<Post, bool> match = S(b, "searchKind") switch
        {
            "1" => p => Person(p.Sender),
            "3" => p => p.Recv.Any(Person),
            "2" => Content,
            "4" => FileNamed,
            _ => p => Content(p) || Person(p.Sender) || p.Recv.Any(Person) || FileNamed(p),
        };
        Func<Post, bool> box = S(b, "searchType") switch
        {
            "2" => p => p.Recv.Contains(me.EmpSeq) && p.Sender != me.EmpSeq,
            "1" => p => p.Sender == me.EmpSeq && (string.IsNullOrEmpty(p.ReserveDate) || Delivered(p)),
            "3" => p => p.Recv.Contains(me.EmpSeq) && !p.ReadTs.ContainsKey(me.EmpSeq),
            "4" => p => p.Marked.Contains(me.EmpSeq),
            "5" => p => p.Sender == me.EmpSeq && !string.IsNullOrEmpty(p.ReserveDate),
            _ => p => true,
        };
        var posts = VisiblePosts(me).Where(box).Where(match);
        var (page, more) = Page(posts, p => p.Ts, b);
        return new { moreYn = more, messageList = page.Select(p => PostJson(p, me)).ToList() };
    }

    private Post MyPost(Emp me, string msgId, bool withdrawn = false) => VisiblePosts(me, withdrawn).FirstOrDefault(p => p.Id == msgId)
        ?? throw new ApiError("UC0404", "The post does not exist.");

    private object PostDetail(Emp me, JsonNode b)
    {
        Post p = MyPost(me, S(b, "msgId"), true);
        // The client sends the lowercase hex SHA-256 of the password it was given.
        if (p.SecuYn == "Y" && S(b, "passWord") != Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(me.Passwd))).ToLowerInvariant())
            throw new ApiError("UC0401", "The password is incorrect.");
        if (p.Recv.Contains(me.EmpSeq) && !p.ReadTs.ContainsKey(me.EmpSeq))
        {
            MarkRead(p, me);
            Notify(new[] { me.EmpSeq }, "005", new { eventType = "MESSAGE" });
        }
        List<FileRec> files = s.FileGroup(p.FileId ?? "");
        return new
        {
            msgId = p.Id, msgType = p.Sender == me.EmpSeq ? "1" : "2", content = p.Content, contentType = p.ContentType,
            sendEmpSeq = p.Sender, recvEmpSeq = p.Recv.ToArray(), RecvEmpNm = Names(p.Recv), secuYn = p.SecuYn, receiptYn = p.ReceiptYn,
            recvEmpSeqList = p.Recv.Select(e => new { empSeq = e, readDate = p.ReadTs.TryGetValue(e, out long r) ? Date(r) : "" }).ToList(),
            fileYn = files.Count == 0 ? "N" : "Y",
            file = files.Select(f => new { fileId = f.Id, fileSn = f.Sn.ToString(), originalFileName = BaseName(f.Name), fileExtsn = Extension(f.Name), fileSize = f.Size.ToString(), fileDelYn = "N" }).ToList(),
            markYn = p.Marked.Contains(me.EmpSeq) ? "Y" : "N", encryptionYn = "N", collectYn = p.Collected ? "Y" : "N", collectCallYn = p.Sender == me.EmpSeq && !p.Collected ? "Y" : "N",
            reserveYn = string.IsNullOrEmpty(p.ReserveDate) ? "N" : "Y", reserveState = ReserveCode(p), createDate = CreateDate(p), timeStamp = p.Ts.ToString()
        };
    }

    private object PostDelete(Emp me, JsonNode b)
    {
        var ids = Ids(b["sendMsgIds"], "msgId").Concat(Ids(b["recvMsgIds"], "msgId")).Concat(Ids(b["reserveMsgIds"], "msgId")).ToList();
        foreach (Post p in VisiblePosts(me).Where(p => ids.Contains(p.Id)).ToList()) p.DeletedBy.Add(me.EmpSeq);
        Notify(new[] { me.EmpSeq }, "005", new { eventType = "MESSAGE" });
        return new { };
    }

    private Post MySentPost(Emp me, string msgId)
    {
        Post p = MyPost(me, msgId);
        if (p.Sender != me.EmpSeq) throw new ApiError("UC0403", "Only the sender can do this.");
        return p;
    }

    private object PostCancel(Emp me, JsonNode b)
    {
        foreach (string id in Ids(b["msgIds"], "msgId"))
        {
            Post p = MySentPost(me, id);
            if (Delivered(p)) throw new ApiError("UC0409", "The post has already been sent.");
            p.Canceled = true;
        }
        return new { };
    }

    /// <summary>P402: status "-1" holds the post unsent while it is edited (P247 with its msgId sends
    /// the edit), "0" sets it waiting again, "1" keeps the reservation with a new date (an empty one
    /// keeps the date), "2" sends it now, "3" cancels it.</summary>
    private object PostReserve(Emp me, JsonNode b)
    {
        Post p = MySentPost(me, S(b, "msgId"));
        string status = S(b, "status"), date = S(b, "reserveDate");
        if (status == "3" || status == "-1") p.Canceled = true;
        else if (status == "0") p.Canceled = false;
        else if (status == "2") p.ReserveDate = DateTime.Now.ToString("yyyyMMddHHmmss");
        else if (!string.IsNullOrEmpty(date)) p.ReserveDate = date;
        if (Delivered(p) && !p.Arrived) PostArrived(p, me);
        return new { };
    }

    private object PostCollect(Emp me, JsonNode b)
    {
        Post p = MySentPost(me, S(b, "msgId"));
        p.Collected = true;
        Notify(p.Recv, "008", new { msgId = p.Id });
        return new { };
    }

    private void MarkRead(Post p, Emp me)
    {
        if (!p.Recv.Contains(me.EmpSeq) || p.ReadTs.ContainsKey(me.EmpSeq)) return;
        long now = p.ReadTs[me.EmpSeq] = s.Now();
        if (p.ReceiptYn == "Y" && p.Sender != me.EmpSeq)
            Notify(new[] { p.Sender }, "006", new { msgId = p.Id, empSeq = me.EmpSeq, timeStamp = now.ToString() });
    }

    /// <summary>P249: the posts named (all received ones when allReadYn is "Y") are read.</summary>
    private object PostRead(Emp me, JsonNode b)
    {
        var ids = Ids(b["msgIds"], "msgId");
        foreach (Post p in VisiblePosts(me).Where(p => S(b, "allReadYn") == "Y" || ids.Contains(p.Id)).ToList())
            MarkRead(p, me);
        Notify(new[] { me.EmpSeq }, "005", new { eventType = "MESSAGE" });
        return new { };
    }

    private object PostMark(Emp me, JsonNode b)
    {
        Post p = MyPost(me, S(b, "msgId"));
        if (S(b, "markYn") == "Y") p.Marked.Add(me.EmpSeq);
        else p.Marked.Remove(me.EmpSeq);
        return new { markYn = p.Marked.Contains(me.EmpSeq) ? "Y" : "N", timeStamp = s.Now().ToString() };
    }

    private object PostUnreadCount(Emp me, JsonNode b) =>
        new { count = VisiblePosts(me).Count(p => p.Recv.Contains(me.EmpSeq) && !p.ReadTs.ContainsKey(me.EmpSeq)).ToString() };

    private object PostReceivers(Emp me, JsonNode b)
    {
        Post p = MyPost(me, S(b, "msgId"));
        return new { recvList = p.Recv.Select(e => new { empSeq = e, readDate = p.ReadTs.TryGetValue(e, out long r) ? Date(r) : "" }).ToList() };
    }
}
