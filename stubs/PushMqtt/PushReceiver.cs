// Stand-in for the push client library's receiver (stubs/: the real library cannot be had, and no
// served MQTT client loads on net48). It speaks MQTT 3.1.1 over a TcpClient: connect, subscribe,
// receive publish, ping and disconnect. Topics: "push/{groupSeq}/{empSeq}" for the user and
// "push/{groupSeq}/room/{roomId}" for each room entered; each message is one PushData JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BizboxA.PushMqtt
{
    public class PushReceiver
    {
        private const int KeepAliveSeconds = 60;

        public event EventHandler<PushEventArgs> ReceivePush;
        public event EventHandler PushClosed;

        private readonly string m_host;
        private readonly int m_port;
        private readonly Options m_options;
        private readonly HashSet<string> m_rooms = new HashSet<string>();
        private readonly object m_sendLock = new object();
        private TcpClient m_client;
        private NetworkStream m_stream;
        private Timer m_pingTimer;
        private volatile bool m_connected;
        private ushort m_packetId;

        /// <summary>
        /// Connects at once. A failed connect leaves the receiver disconnected, so the caller's
        /// reconnect check (IsConnected, ReConnectServer) retries it.
        /// </summary>
        public PushReceiver(string host, int port, Options options)
        {
            m_host = host;
            m_port = port;
            m_options = options;
            try
            {
                Connect();
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException)
            {
                Close();
            }
        }

        public static string UserTopic(string groupSeq, string empSeq)
        {
            return string.Format("push/{0}/{1}", groupSeq, empSeq);
        }

        public static string RoomTopic(string groupSeq, string roomId)
        {
            return string.Format("push/{0}/room/{1}", groupSeq, roomId);
        }

        public bool IsConnected()
        {
            return m_connected;
        }

        public void ReConnectServer(string connId)
        {
            Close();
            if (!string.IsNullOrEmpty(connId))
                m_options.connId = connId;
            Connect();
        }

        public void EnterRoom(string roomId)
        {
            lock (m_rooms) m_rooms.Add(roomId);
            if (m_connected)
                Subscribe(RoomTopic(m_options.groupSeq, roomId));
        }

        public void LeaveRoom(string roomId)
        {
            lock (m_rooms) m_rooms.Remove(roomId);
            if (m_connected)
                Send(0xA2, Concat(PacketId(), Str(RoomTopic(m_options.groupSeq, roomId))));
        }

        public void Disconnect()
        {
            if (m_connected)
            {
                try { Send(0xE0, new byte[0]); }
                catch (Exception) { }
            }
            Close();
        }

        private void Connect()
        {
            m_client = new TcpClient(m_host, m_port);
            m_stream = m_client.GetStream();

            bool auth = m_options.authYn == "Y";
            var body = new List<byte>();
            body.AddRange(Str("MQTT"));
            body.Add(4);
            body.Add((byte)(auth ? 0xC2 : 0x02));
            body.Add(0);
            body.Add(KeepAliveSeconds);
            body.AddRange(Str(m_options.connId ?? Guid.NewGuid().ToString()));
            if (auth)
            {
                body.AddRange(Str(m_options.id ?? string.Empty));
                body.AddRange(Str(m_options.password ?? string.Empty));
            }
            Send(0x10, body.ToArray());

            int type;
            byte[] ack = ReadPacket(out type);
            if (type != 0x20 || ack.Length < 2 || ack[1] != 0)
            {
                Close();
                throw new IOException("MQTT connect refused: " + (ack.Length > 1 ? ack[1] : -1));
            }
            m_connected = true;

            Subscribe(UserTopic(m_options.groupSeq, m_options.empSeq));
            lock (m_rooms)
            {
                foreach (string room in m_rooms)
                    Subscribe(RoomTopic(m_options.groupSeq, room));
            }

            NetworkStream stream = m_stream;
            new Thread(() => ReadLoop(stream)) { IsBackground = true, Name = "PushReceiver" }.Start();
            m_pingTimer = new Timer(o => Ping(), null, KeepAliveSeconds * 500, KeepAliveSeconds * 500);
        }

        private void Subscribe(string topic)
        {
            Send(0x82, Concat(PacketId(), Str(topic), new byte[] { 1 }));
        }

        private void Ping()
        {
            try
            {
                if (m_connected)
                    Send(0xC0, new byte[0]);
            }
            catch (Exception)
            {
                Close();
            }
        }

        private void ReadLoop(NetworkStream stream)
        {
            try
            {
                while (true)
                {
                    int header;
                    byte[] body = ReadPacket(stream, out header);
                    if ((header & 0xF0) == 0x30)
                        OnPublish(header, body);
                }
            }
            catch (Exception)
            {
                // The stream is gone: closed by Disconnect, or dropped by the broker.
            }

            if (stream == m_stream && m_connected)
            {
                Close();
                PushClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnPublish(int header, byte[] body)
        {
            int qos = (header >> 1) & 3;
            int topicLength = (body[0] << 8) | body[1];
            int offset = 2 + topicLength;
            if (qos > 0)
            {
                Send(0x40, new byte[] { body[offset], body[offset + 1] });
                offset += 2;
            }

            PushData data;
            try
            {
                data = PushData.Parse(Encoding.UTF8.GetString(body, offset, body.Length - offset));
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return;
            }
            if (data != null)
                ReceivePush?.Invoke(this, new PushEventArgs { receiveData = data });
        }

        private void Close()
        {
            m_connected = false;
            m_pingTimer?.Dispose();
            m_pingTimer = null;
            m_stream?.Dispose();
            m_client?.Close();
        }

        private byte[] ReadPacket(out int header)
        {
            return ReadPacket(m_stream, out header);
        }

        private static byte[] ReadPacket(NetworkStream stream, out int header)
        {
            header = ReadByte(stream);
            int length = 0;
            for (int shift = 0; ; shift += 7)
            {
                int b = ReadByte(stream);
                length |= (b & 0x7F) << shift;
                if ((b & 0x80) == 0) break;
            }
            byte[] body = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0) throw new EndOfStreamException();
                read += n;
            }
            return body;
        }

        private static int ReadByte(NetworkStream stream)
        {
            int b = stream.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            return b;
        }

        private void Send(int header, byte[] body)
        {
            var packet = new List<byte> { (byte)header };
            int length = body.Length;
            do
            {
                byte b = (byte)(length & 0x7F);
                length >>= 7;
                packet.Add(length > 0 ? (byte)(b | 0x80) : b);
            } while (length > 0);
            packet.AddRange(body);

            lock (m_sendLock)
            {
                m_stream.Write(packet.ToArray(), 0, packet.Count);
            }
        }

        private byte[] PacketId()
        {
            ushort id = ++m_packetId == 0 ? ++m_packetId : m_packetId;
            return new byte[] { (byte)(id >> 8), (byte)id };
        }

        private static byte[] Str(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            return Concat(new byte[] { (byte)(bytes.Length >> 8), (byte)bytes.Length }, bytes);
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var all = new List<byte>();
            foreach (byte[] p in parts) all.AddRange(p);
            return all.ToArray();
        }
    }
}
