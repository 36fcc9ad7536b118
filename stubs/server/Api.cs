// Stand-in for the messenger server (stubs/): the HTTP side. Each protocol id does its work on the
// Store and answers {resultCode, resultMessage, tId, result} in the shape the client's response
// classes read; a change that other people must see is also published as a push.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StubServer;

public class ApiError : Exception
{
    public string Code;
    public ApiError(string code, string message) : base(message) { Code = code; }
}

public partial class Api
{
    private readonly Store s;
    private readonly Push m_push;
    private readonly string m_base, m_dataDir, m_orgPath;
    private readonly int m_mqttPort;
    private readonly Dictionary<string, Func<Emp, JsonNode, object>> m_handlers;
    private List<(List<string> targets, string type, object data)> m_pending = new();

    public Api(Store store, Push push, string baseUrl, int mqttPort, string dataDir)
    {
        s = store;
        m_push = push;
        m_base = baseUrl;
        m_mqttPort = mqttPort;
        m_dataDir = dataDir;
        m_orgPath = Path.Combine(dataDir, "BizBoxAOrg.sqlite");
        OrgDb.Write(store, m_orgPath);
        m_handlers = Handlers();
    }

    public void Handle(HttpListenerContext ctx)
    {
        try
        {
            string path = ctx.Request.Url.AbsolutePath;
            if (path == "/protocolcheck")
                Write(ctx, new { resultCode = "0", resultMessage = "", result = new { protocolList = ProtocolList(), appVer = new { ver = "", url = "", msg = "" } } });
            else if (path == "/org/BizBoxAOrg.sqlite")
                WriteFile(ctx, m_orgPath, "application/octet-stream");
            else if (path == "/api/P084")
                Download(ctx);
            else if (path == "/api/P063")
                Upload(ctx);
            else if (path == "/gw/msg/NMP_GetMainMsgCount.do")
                MainMsgCount(ctx);
            else if (path == "/gw/msg/MsgBoardList.do")
                BoardList(ctx);
            else if (path == "/gw/MsgLogOn.do" || path.StartsWith("/page/P477") || path.StartsWith("/page/P664"))
                WebPage(ctx, path);
            else if (path.StartsWith("/api/") && ctx.Request.HttpMethod == "POST")
                Protocol(ctx, path.Substring(5));
            else
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
            }
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex);
            try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
        }
    }

    private List<object> ProtocolList()
    {
        var list = m_handlers.Keys.Concat(new[] { "P063", "P084" })
            .Select(id => (object)new { protocolId = id, protocolUrl = m_base + "api/" + id, protocolNm = id }).ToList();
        // P293 is the base of profile and emoticon images; P477 and P664 are pages opened in a browser.
        list.Add(new { protocolId = "P293", protocolUrl = m_base, protocolNm = "P293" });
        list.Add(new { protocolId = "P477", protocolUrl = m_base + "page/P477", protocolNm = "P477" });
        list.Add(new { protocolId = "P664", protocolUrl = m_base + "page/P664", protocolNm = "P664" });
        return list;
    }

    private void Protocol(HttpListenerContext ctx, string pid)
    {
        string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
        JsonNode request = string.IsNullOrEmpty(text) ? new JsonObject() : JsonNode.Parse(text);
        JsonNode header = request["header"] ?? new JsonObject();
        JsonNode body = request["body"] ?? new JsonObject();
        string tId = S(header, "tId");
        object answer;
        List<(List<string> targets, string type, object data)> pushes;
        lock (s.Lock)
        {
            try
            {
                if (!m_handlers.TryGetValue(pid, out var handler))
                    throw new ApiError("UC0404", "Unknown protocol " + pid);
                Emp me = null;
                if (pid != "P076")
                {
                    string token = S(header, "token") ?? "";
                    me = s.Tokens.TryGetValue(token, out var empSeq) ? s.Emp(empSeq) : null;
                    if (me == null)
                        throw new ApiError("UC0002", "The login has expired. Please log in again.");
                }
                object result = handler(me, body);
                if (pid == "P076")
                    ctx.Response.AppendCookie(new Cookie("SESSION", ((dynamic)result).token) { Path = "/" });
                answer = new { resultCode = "0", resultMessage = "", resultMsg = "", tId, result };
            }
            catch (Exception e)
            {
                // A request that fails changes nothing that others are told about.
                m_pending.Clear();
                if (e is not ApiError) Console.Error.WriteLine(e);
                answer = new { resultCode = (e as ApiError)?.Code ?? "UC0500", resultMessage = e.Message, resultMsg = "", tId };
            }
            pushes = m_pending;
            m_pending = new();
        }
        Write(ctx, answer);
        foreach (var p in pushes)
            m_push.Send(p.targets, p.type, p.data);
    }

    /// <summary>
    /// The groupware's check of the session at a reconnect: flag "true" while the session cookie
    /// of the login is current, else error "002" (the session has ended).
    /// </summary>
    private void MainMsgCount(HttpListenerContext ctx)
    {
        bool current;
        lock (s.Lock) current = s.Tokens.ContainsKey(ctx.Request.Cookies["SESSION"]?.Value ?? "");
        Write(ctx, current ? new { flag = "true", message = "", error = (object)null }
            : new { flag = "false", message = "The login has expired. Please log in again.", error = (object)new { code = "002" } });
    }

    /// <summary>Queues a push to people; it goes out once the answer is written.</summary>
    private void Notify(IEnumerable<string> emps, string type, object data) => m_pending.Add((emps.ToList(), type, data));

    /// <summary>Queues a push to the people who have the room open.</summary>
    private void NotifyRoom(Room room, string type, object data) => m_pending.Add((new List<string> { "room/" + room.Id }, type, data));

    private static void Write(HttpListenerContext ctx, object answer)
    {
        byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(answer);
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
    }

    private static void WriteFile(HttpListenerContext ctx, string path, string contentType, string name = null)
    {
        byte[] bytes = File.ReadAllBytes(path);
        ctx.Response.ContentType = contentType;
        if (name != null)
            ctx.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Uri.EscapeDataString(name) + "\"");
        ctx.Response.ContentLength64 = bytes.Length;
        if (ctx.Request.HttpMethod != "HEAD")
            ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
    }

    // ---- small readers of the JSON request ----

    private static string S(JsonNode n, string key) => n?[key] is JsonValue v ? v.ToString() : null;

    private static int I(JsonNode n, string key, int def) => int.TryParse(S(n, key), out int i) && i > 0 ? i : def;

    private static long L(JsonNode n, string key) => long.TryParse(S(n, key), out long l) ? l : 0;

    /// <summary>The ids in a list whose items are plain strings or objects holding one of the keys.</summary>
    private static List<string> Ids(JsonNode n, params string[] keys)
    {
        var ids = new List<string>();
        if (n is not JsonArray array) return ids;
        foreach (JsonNode item in array)
        {
            if (item is JsonValue v) ids.Add(v.ToString());
            else if (item is JsonObject o)
            {
                string id = keys.Select(k => S(o, k)).FirstOrDefault(x => !string.IsNullOrEmpty(x));
                if (id != null) ids.Add(id);
            }
        }
        return ids;
    }

    /// <summary>A file's name as the client reads it: originalFileName without the extension, which
    /// comes apart as fileExtsn (the client joins them with ".").</summary>
    private static string BaseName(string name) => Path.GetExtension(name) == "" ? name : Path.GetFileNameWithoutExtension(name);

    private static string Extension(string name) => Path.GetExtension(name).TrimStart('.');

    /// <summary>A date as the client's response classes parse it (yyyyMMddHHmmss, local time).</summary>
    private static string Date(long ts) => DateTimeOffset.FromUnixTimeMilliseconds(ts).LocalDateTime.ToString("yyyyMMddHHmmss");

    /// <summary>A page of items ordered newest first: older than timeStamp when it is given, or newer
    /// for reqType "1" (the newer ones than those shown).</summary>
    private static (List<T> page, string moreYn) Page<T>(IEnumerable<T> items, Func<T, long> ts, JsonNode body, int def = 30, bool inclusive = false)
    {
        long from = L(body, "timeStamp");
        int size = I(body, "pageSize", def);
        bool newer = S(body, "reqType") == "1";
        var older = items.Where(i => from <= 0 || (newer ? ts(i) > from : ts(i) < from) || (inclusive && ts(i) == from)).OrderByDescending(ts).ToList();
        return (older.Take(size).ToList(), older.Count > size ? "Y" : "N");
    }
}
