/*
 * Tests the client socket and packet dispatch at the wire level. A request sent with a wait marker
 * is answered by a scripted server, and a frame delivered in two TCP writes is put back together
 * before dispatch. Both tests reset the engine and place a new PacketManager first, so each starts
 * from a fresh packet manager.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NetworkTests
{
    /// <summary>
    /// Minimal packet bodies whose field names match the keys in the scripted reply and in the
    /// logged request.
    /// </summary>
    public class C2S_Ask { public long update_time; }
    public class S2C_Answer { public long update_time; public int newSign; public string[] names; }


    [Fact]
    public void WaitedRequestIsAnsweredOnTheMainThread()
    {
        Engine.Reset();
        Engine.Place("PacketManager", null, true, typeof(PacketManager));
        StringWriter log = new ServerLog();
        using (Server server = new Server("{\"Lobby_NewSign\": [{\"update_time\": 7, \"newSign\": 2, \"names\": [\"a\"]}]}", log))
        {
            ServerSettings settings = ServerSettings.Load();
            Assert.True(ClientSocket.Instance.Connect(settings.ip, server.Start(0)));

            S2C_Answer answer = null;
            int thread = -1;
            PacketManager.Instance.AddPacket(PacketType.Lobby_NewSign, packet =>
            {
                answer = packet.GetBsonPacket<S2C_Answer>();
                thread = Environment.CurrentManagedThreadId;
            });

            CPacket ask = new CPacket();
            ask.AddBsonPacket(new C2S_Ask { update_time = 5 }, PacketType.Lobby_NewSign);
            ClientSocket.Instance.SendPacketWaitRequest(ask);
            // The type stays marked as awaited until its answer is handled; the empty
            // _recvWaitPacketSeq below shows the mark was removed.
            Assert.True(PacketManager.Instance.IsWaitPacket(PacketType.Lobby_NewSign));

            Assert.True(TestScene.RunUntil(() => answer != null));
            // The handler must run on the main thread during a frame, not on the socket's receive
            // thread, which is why the test pumps frames while waiting.
            Assert.Equal(Engine.MainThreadId, thread);
            Assert.Equal(7, answer.update_time);
            Assert.Equal(2, answer.newSign);
            Assert.Equal(new[] { "a" }, answer.names);
            Assert.Empty(PacketManager.Instance._recvWaitPacketSeq);
            // The log shows what the client sent, with update_time 5, while the reply carried 7.
            Assert.Contains("recv Lobby_NewSign {\"update_time\":5}", log.ToString());
            ClientSocket.Instance.Shutdown();
        }
    }

    [Fact]
    public void FrameSplitAcrossReadsArrivesWhole()
    {
        Engine.Reset();
        Engine.Place("PacketManager", null, true, typeof(PacketManager));
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            Assert.True(ClientSocket.Instance.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
            S2C_Answer answer = null;
            PacketManager.Instance.AddPacket(PacketType.Kick, packet => answer = packet.GetBsonPacket<S2C_Answer>());

            CPacket kick = new CPacket();
            kick.AddBsonPacket(new S2C_Answer { newSign = 3 }, PacketType.Kick);
            MemoryStream frame = new MemoryStream();
            // Write gives the exact framed bytes, so the bare listener can act as the server and
            // split them at will.
            kick.Write(frame);
            byte[] bytes = frame.ToArray();
            using (TcpClient server = listener.AcceptTcpClient())
            {
                NetworkStream stream = server.GetStream();
                // Only the first five bytes go out. Frames run before and after a short sleep so
                // the client has time to read them, and the handler must not fire on this partial
                // frame.
                stream.Write(bytes, 0, 5);
                stream.Flush();
                Engine.RunFrames(3);
                Thread.Sleep(50);
                Engine.RunFrames(3);
                Assert.Null(answer);
                stream.Write(bytes, 5, bytes.Length - 5);
                Assert.True(TestScene.RunUntil(() => answer != null));
            }
            Assert.Equal(3, answer.newSign);
        }
        finally
        {
            ClientSocket.Instance.Shutdown();
            listener.Stop();
        }
    }
}
