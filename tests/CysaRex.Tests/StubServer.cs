/*
 * Launches the stub server as a dotnet child process on two free loopback ports, one for HTTP and
 * one passed as mqttPort, and blocks until its first output line reports readiness. Call wraps pId
 * and token in a header object with the body beside it, posts it to BaseUrl + "api/" + pId, and
 * parses the reply. Dispose kills the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CysaRex.Tests
{
    /// <summary>Runs the server stand-in of stubs/server on free local ports for a test.</summary>
    public sealed class StubServer : IDisposable
    {
        private readonly Process m_process;
        public int HttpPort { get; }
        public string BaseUrl => "http://127.0.0.1:" + HttpPort + "/";

        public StubServer()
        {
            HttpPort = FreePort();
            int mqttPort = FreePort();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "server"))) dir = Path.GetDirectoryName(dir);
            // The first server.dll found under any bin subfolder is used; if none has been built,
            // indexing the empty array throws.
            string dll = Directory.GetFiles(Path.Combine(dir, "stubs", "server", "bin"), "server.dll", SearchOption.AllDirectories)[0];
            m_process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {HttpPort} {mqttPort}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // ReadLine blocks until the server prints its first line, and returns null if the
            // process exits without printing one.
            string line = m_process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("server ready")) throw new InvalidOperationException("server did not start: " + line);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Posts one protocol request as the client's envelope and returns the answer.</summary>
        public JObject Call(string pId, object body, string token = null)
        {
            var request = new JObject { ["header"] = new JObject { ["pId"] = pId, ["token"] = token }, ["body"] = JObject.FromObject(body) };
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                return JObject.Parse(web.UploadString(BaseUrl + "api/" + pId, request.ToString()));
            }
        }

        public void Dispose()
        {
            if (!m_process.HasExited) m_process.Kill();
            m_process.Dispose();
        }
    }
}
