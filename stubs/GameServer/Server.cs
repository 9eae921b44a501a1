// Stand-in for the game server: listens on 127.0.0.1, prints every packet it receives, answers each request from a replies file and pushes packets on command; it holds no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>
    /// Speaks the game's wire format (CPacket frames). Every packet received is printed as
    /// "recv &lt;PacketType&gt; &lt;body as JSON&gt;".
    ///
    /// The replies file is a JSON object: PacketType name -> list of replies. The n-th request of
    /// that type is answered with the n-th reply of its list; once the list is used up, its last
    /// reply repeats. A reply is one of
    ///   {...}                          one packet of the request's type with this body,
    ///   {"type": "T", "body": {...}}   one packet of type T (an object with exactly these two keys),
    ///   [reply, reply, ...]            several packets at once; [] answers nothing.
    /// Replies carry the request's seq. A request whose type is not in the file gets no answer.
    /// Example: {"Lobby_NewSign": [{"update_time": 5, "newSign": 1}, []]}
    /// </summary>
    public class Server : IDisposable
    {
        readonly Dictionary<PacketType, List<List<CPacket>>> _replies = new Dictionary<PacketType, List<List<CPacket>>>();
        readonly Dictionary<PacketType, int> _answered = new Dictionary<PacketType, int>();
        readonly List<NetworkStream> _clients = new List<NetworkStream>();
        readonly TextWriter _output;
        TcpListener _listener;

        public Server(string repliesJson, TextWriter output)
        {
            _output = output;
            foreach (KeyValuePair<string, JToken> entry in JObject.Parse(repliesJson))
            {
                PacketType type = ParseType(entry.Key);
                JArray list = entry.Value as JArray;
                if (list == null || list.Count == 0)
                    throw new FormatException("Replies for " + entry.Key + " must be a non-empty list.");

                List<List<CPacket>> replies = new List<List<CPacket>>();
                foreach (JToken reply in list)
                {
                    List<CPacket> packets = new List<CPacket>();
                    if (reply is JArray)
                    {
                        foreach (JToken one in reply)
                            packets.Add(MakePacket(type, one));
                    }
                    else
                    {
                        packets.Add(MakePacket(type, reply));
                    }
                    replies.Add(packets);
                }
                _replies[type] = replies;
            }
        }

        /// <summary>
        /// Starts a server with the replies file, printing to the console, on the port that the
        /// game's settings name.
        /// </summary>
        public static Server Run(string repliesFile)
        {
            Server server = new Server(File.ReadAllText(repliesFile), Console.Out);
            server.Start(ServerSettings.Load().port);
            return server;
        }

        /// <summary>
        /// Listens on 127.0.0.1:port (0 takes a free port) and returns the port.
        /// </summary>
        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Thread thread = new Thread(Accept);
            thread.IsBackground = true;
            thread.Name = "GameServer accept";
            thread.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Sends a packet of the named type with the JSON body to every connected client, as the
        /// server does on its own (seq 0). Returns the number of clients reached.
        /// </summary>
        public int Push(string typeName, string json)
        {
            CPacket packet = MakePacket(ParseType(typeName), JToken.Parse(json));
            NetworkStream[] clients;
            lock (_clients)
                clients = _clients.ToArray();

            int reached = 0;
            foreach (NetworkStream client in clients)
            {
                if (Send(client, packet, 0))
                    reached++;
            }
            return reached;
        }

        public void Dispose()
        {
            if (_listener != null)
                _listener.Stop();
            lock (_clients)
            {
                foreach (NetworkStream client in _clients)
                    client.Close();
                _clients.Clear();
            }
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    client.NoDelay = true;
                    NetworkStream stream = client.GetStream();
                    lock (_clients)
                        _clients.Add(stream);
                    Thread thread = new Thread(() => Serve(stream));
                    thread.IsBackground = true;
                    thread.Name = "GameServer client";
                    thread.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(NetworkStream stream)
        {
            try
            {
                CPacket request;
                while ((request = CPacket.Read(stream)) != null)
                {
                    JToken body = request.body.Length == 0 ? new JObject() : request.GetBsonPacket<JToken>();
                    Print("recv " + request.packetType + " " + body.ToString(Formatting.None));

                    foreach (CPacket reply in NextReply(request.packetType))
                        Send(stream, reply, request.seq);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidDataException e) { Print("bad packet: " + e.Message); }
            finally
            {
                lock (_clients)
                    _clients.Remove(stream);
                stream.Close();
            }
        }

        List<CPacket> NextReply(PacketType type)
        {
            lock (_replies)
            {
                List<List<CPacket>> replies;
                if (!_replies.TryGetValue(type, out replies))
                    return new List<CPacket>();
                int answered;
                _answered.TryGetValue(type, out answered);
                _answered[type] = answered + 1;
                return replies[Math.Min(answered, replies.Count - 1)];
            }
        }

        static bool Send(NetworkStream stream, CPacket template, int seq)
        {
            CPacket packet = new CPacket();
            packet.packetType = template.packetType;
            packet.body = template.body;
            packet.seq = seq;
            try
            {
                lock (stream)
                    packet.Write(stream);
                return true;
            }
            catch (IOException) { return false; }
            catch (ObjectDisposedException) { return false; }
        }

        static CPacket MakePacket(PacketType requestType, JToken reply)
        {
            JObject body = reply as JObject;
            if (body == null)
                throw new FormatException("A reply must be a JSON object: " + reply.ToString(Formatting.None));

            PacketType type = requestType;
            if (body.Count == 2 && body["type"] is JValue && body["body"] is JObject)
            {
                type = ParseType((string)body["type"]);
                body = (JObject)body["body"];
            }

            CPacket packet = new CPacket();
            packet.AddBsonPacket(body, type);
            return packet;
        }

        static PacketType ParseType(string name)
        {
            PacketType type;
            if (!Enum.TryParse(name, false, out type) || !Enum.IsDefined(typeof(PacketType), type))
                throw new FormatException("No PacketType named " + name + ".");
            return type;
        }

        void Print(string line)
        {
            lock (_output)
                _output.WriteLine(line);
        }
    }
}
