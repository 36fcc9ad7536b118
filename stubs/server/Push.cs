// Stand-in for the messenger server (stubs/): the push side. An MQTT broker (MQTTnet.Server) on
// 127.0.0.1 that lets in the clients whose login id and token match a login, and publishes each
// push as {"type":"003","data":{...}} to "push/{groupSeq}/{empSeq}", the topic the client's
// PushReceiver subscribes to.
using System.Net;
using System.Text.Json;
using MQTTnet;
using MQTTnet.Protocol;
using MQTTnet.Server;

namespace StubServer;

public class Push
{
    private readonly MqttServer m_server;
    private readonly string m_groupSeq;

    private Push(MqttServer server, string groupSeq)
    {
        m_server = server;
        m_groupSeq = groupSeq;
    }

    public static async Task<Push> Start(int port, Store store)
    {
        var options = new MqttServerOptionsBuilder()
            .WithDefaultEndpoint()
            .WithDefaultEndpointBoundIPAddress(IPAddress.Loopback)
            .WithDefaultEndpointPort(port)
            .Build();
        var server = new MqttServerFactory().CreateMqttServer(options);
        server.ValidatingConnectionAsync += e =>
        {
            lock (store.Lock)
            {
                Emp emp = store.Tokens.TryGetValue(e.Password ?? "", out var empSeq) ? store.Emp(empSeq) : null;
                if (emp == null || emp.LoginId != e.UserName)
                    e.ReasonCode = MqttConnectReasonCode.BadUserNameOrPassword;
            }
            return Task.CompletedTask;
        };
        await server.StartAsync();
        return new Push(server, store.GroupSeq);
    }

    /// <summary>Publishes one push of the given type to each of the people named.</summary>
    public void Send(IEnumerable<string> empSeqs, string type, object data)
    {
        byte[] payload = JsonSerializer.SerializeToUtf8Bytes(new { type, data });
        foreach (string empSeq in empSeqs.Distinct().ToList())
        {
            var message = new MqttApplicationMessageBuilder()
                .WithTopic($"push/{m_groupSeq}/{empSeq}")
                .WithPayload(payload)
                .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce)
                .Build();
            m_server.InjectApplicationMessage(new InjectedMqttApplicationMessage(message) { SenderClientId = "server" }, CancellationToken.None).Wait();
        }
    }

    public void Send(string empSeq, string type, object data) => Send(new[] { empSeq }, type, data);
}
