// Stand-in for the messenger server (stubs/): the data it keeps in memory, seeded from
// stubs/seed.json (companies with their options, menu links and board items, departments, people
// with login ids and passwords, the people who have left).
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StubServer;

public class Emp
{
    public string EmpSeq, LoginId, Passwd, Name, DeptSeq, DutyCode, PositionCode, Email, Mobile;
    public string Connect = "N", State = "0", StateMsg = "";
    public string PasswdStatusCode, PasswdMessage, Card;
    public JsonObject QrMap;
    public List<string> Agents = new();
}

public class Dept { public string DeptSeq, CompSeq, Parent, Name; }
public class Code { public string Code_, Name; }

public class Room
{
    public string Id, Type, Title = "", ProjectId = "", Leader;
    public List<string> Members = new();
    public HashSet<string> AlarmOff = new(), Marked = new();
    public Dictionary<string, long> ReadTs = new(), ClearedTs = new();
}

public class ChatMsg
{
    public string Id, RoomId, Sender, SenderName, Content, ContentType, EmoticonId, TalkSecuYn, ChatType = "1";
    public long Ts;
    public JsonNode Link;
    public FileRec File;
    public bool Deleted;
    public HashSet<string> HiddenFor = new();
}

public class RoomNotice { public string Id, RoomId, EmpSeq, Note, NoticeYn = "Y", DelYn = "N"; public long Ts; }

public class Post
{
    public string Id, Sender, Content, ContentType, SecuYn, ReceiptYn, ReserveDate, FileId;
    public long Ts;
    public List<string> Recv = new();
    public Dictionary<string, long> ReadTs = new();
    public HashSet<string> DeletedBy = new(), Marked = new();
    public bool Collected, Canceled, Arrived;
}

public class MyGroup { public string Id, Owner, Name; public List<string> Members = new(); }

public class Alert
{
    public string Seq, EmpSeq, Sender, EventType, SubType, Title, Contents, ReadYn = "N", ReadDate = "", MentionYn = "N", Url = "";
    public long Ts;
    public JsonObject Data;
}

/// <summary>One file of an upload; the files sent together share an Id and count up in Sn.</summary>
public class FileRec { public string Id, Name, Path, RoomId, ChatId, Uploader; public int Sn; public long Size, Ts; }

public class Store
{
    public readonly object Lock = new();
    public string GroupSeq;
    public JsonObject Company;
    public JsonArray Links, Board, Resigned;
    public List<Dept> Depts = new();
    public List<Emp> Emps = new();
    public List<Code> Duties = new(), Positions = new();
    public Dictionary<string, string> Tokens = new();
    /// <summary>The link tokens given out (P208): whose, and the request that names the item.</summary>
    public Dictionary<string, (string EmpSeq, JsonNode Item)> LinkTokens = new();
    public List<Room> Rooms = new();
    public List<ChatMsg> Chats = new();
    public List<RoomNotice> Notices = new();
    public List<Post> Posts = new();
    public List<MyGroup> Groups = new();
    public List<Alert> Alerts = new();
    public List<FileRec> Files = new();
    public string OrgChartDt;
    private long m_lastTs;
    private int m_seq = 1000;

    public static Store Load(string path)
    {
        var seed = JsonNode.Parse(File.ReadAllText(path), documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
        var s = new Store
        {
            GroupSeq = (string)seed["groupSeq"], Company = seed["companies"][0].AsObject(),
            Links = seed["links"].AsArray(), Board = seed["board"].AsArray(), Resigned = seed["resigned"].AsArray()
        };
        foreach (var d in seed["depts"].AsArray())
            s.Depts.Add(new Dept { DeptSeq = (string)d["deptSeq"], CompSeq = (string)d["compSeq"], Parent = (string)d["parent"], Name = (string)d["name"] });
        foreach (var d in seed["duties"].AsArray()) s.Duties.Add(new Code { Code_ = (string)d["code"], Name = (string)d["name"] });
        foreach (var d in seed["positions"].AsArray()) s.Positions.Add(new Code { Code_ = (string)d["code"], Name = (string)d["name"] });
        foreach (var p in seed["people"].AsArray())
            s.Emps.Add(new Emp
            {
                EmpSeq = (string)p["empSeq"], LoginId = (string)p["loginId"], Passwd = (string)p["passwd"], Name = (string)p["name"],
                DeptSeq = (string)p["deptSeq"], DutyCode = (string)p["dutyCode"], PositionCode = (string)p["positionCode"],
                Email = (string)p["email"], Mobile = (string)p["mobile"], PasswdStatusCode = (string)p["passwdStatusCode"] ?? "P",
                PasswdMessage = (string)p["passwdMessage"], Card = (string)p["card"], QrMap = p["qrMap"]?.AsObject(),
                Agents = p["agents"]?.AsArray().Select(a => (string)a).ToList() ?? new()
            });
        s.OrgChartDt = DateTime.Now.ToString("yyyyMMddHHmmss");
        return s;
    }

    public string CompSeq => (string)Company["compSeq"];

    /// <summary>Milliseconds since the epoch, strictly increasing, so it also orders records.</summary>
    public long Now()
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        m_lastTs = Math.Max(now, m_lastTs + 1);
        return m_lastTs;
    }

    public string NextId(string prefix) => prefix + (++m_seq);

    public Emp Emp(string empSeq) => Emps.FirstOrDefault(e => e.EmpSeq == empSeq);
    public Dept Dept(string deptSeq) => Depts.FirstOrDefault(d => d.DeptSeq == deptSeq);
    public string DutyName(Emp e) => Duties.FirstOrDefault(c => c.Code_ == e.DutyCode)?.Name ?? "";
    public string PositionName(Emp e) => Positions.FirstOrDefault(c => c.Code_ == e.PositionCode)?.Name ?? "";
    public Room Room(string id) => Rooms.FirstOrDefault(r => r.Id == id);
    public List<FileRec> FileGroup(string id) => Files.Where(f => f.Id == id).OrderBy(f => f.Sn).ToList();
}
