// Stand-in for the messenger server (stubs/): a small working replacement of the real server,
// which cannot be had. It answers the client's protocol check and JSON protocols over HTTP on
// 127.0.0.1, serves the org chart file and attachments, and runs the MQTT broker for pushes.
// Usage: dotnet stubs/server/bin/Debug/net10.0/server.dll [httpPort=8080] [mqttPort=httpPort+1] [seed.json]
using System.Net;

namespace StubServer;

public static class Program
{
    public static async Task Main(string[] args)
    {
        int httpPort = args.Length > 0 ? int.Parse(args[0]) : 8080;
        int mqttPort = args.Length > 1 ? int.Parse(args[1]) : httpPort + 1;
        string seedPath = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "seed.json");

        Store store = Store.Load(seedPath);
        string dataDir = Path.Combine(Path.GetTempPath(), "stub-server-" + httpPort);
        Directory.CreateDirectory(dataDir);
        Push push = await Push.Start(mqttPort, store);
        var api = new Api(store, push, $"http://127.0.0.1:{httpPort}/", mqttPort, dataDir);

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{httpPort}/");
        listener.Start();
        Console.WriteLine($"server ready: protocol check http://127.0.0.1:{httpPort}/protocolcheck, MQTT 127.0.0.1:{mqttPort}");
        while (true)
        {
            HttpListenerContext context = await listener.GetContextAsync();
            _ = Task.Run(() => api.Handle(context));
        }
    }
}
