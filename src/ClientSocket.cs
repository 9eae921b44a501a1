using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The TCP connection to the game server. Packets go out as CPacket frames; a receive thread reads
/// the frames that come in and queues them for PacketManager, which dispatches them on the main
/// thread.
/// </summary>
public class ClientSocket
{
    static ClientSocket _instance;

    public static ClientSocket Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ClientSocket();
            return _instance;
        }
    }

    readonly object _sendLock = new object();
    TcpClient _client;
    NetworkStream _stream;
    // Each connection has its own queue, so a closed connection's last packets never reach the next.
    ConcurrentQueue<CPacket> _recvQueue = new ConcurrentQueue<CPacket>();
    int _seq;

    /// <summary>
    /// Closes any earlier connection, connects to ip:port and starts receiving. False when the
    /// server cannot be reached.
    /// </summary>
    public bool Connect(string ip, int port)
    {
        Shutdown();

        TcpClient client = new TcpClient();
        try
        {
            client.Connect(ip, port);
        }
        catch (SocketException)
        {
            client.Close();
            return false;
        }
        client.NoDelay = true;

        ConcurrentQueue<CPacket> queue = new ConcurrentQueue<CPacket>();
        NetworkStream stream = client.GetStream();
        lock (_sendLock)
        {
            _client = client;
            _stream = stream;
            _recvQueue = queue;
        }

        Thread thread = new Thread(() => Receive(stream, queue));
        thread.IsBackground = true;
        thread.Name = "ClientSocket receive";
        thread.Start();
        return true;
    }

    void Receive(NetworkStream stream, ConcurrentQueue<CPacket> queue)
    {
        try
        {
            CPacket packet;
            while ((packet = CPacket.Read(stream)) != null)
                queue.Enqueue(packet);
        }
        catch (IOException) { }
        catch (System.ObjectDisposedException) { }
    }

    /// <summary>
    /// Sends the packet under a new seq. Without a connection the packet is dropped.
    /// </summary>
    public void SendPacket(CPacket packet)
    {
        lock (_sendLock)
        {
            packet.seq = ++_seq;
            if (_stream == null)
                return;
            try
            {
                packet.Write(_stream);
            }
            catch (IOException) { }
        }
    }

    /// <summary>
    /// Sends the packet and records it in PacketManager as awaited until the reply with its seq is
    /// dispatched.
    /// </summary>
    public void SendPacketWaitRequest(CPacket packet)
    {
        SendPacket(packet);
        PacketManager.Instance._recvWaitPacketSeq[packet.seq] = packet.packetType;
    }

    public void Shutdown()
    {
        lock (_sendLock)
        {
            if (_client != null)
                _client.Close();
            _client = null;
            _stream = null;
        }
    }

    internal bool TryGetPacket(out CPacket packet)
    {
        return _recvQueue.TryDequeue(out packet);
    }

    /// <summary>
    /// The info server's client login info (LoginMain stores it); empty until it comes.
    /// </summary>
    public ClientLoginInfo clientLoginInfo = new ClientLoginInfo();

    /// <summary>
    /// The last login result (LoginMain stores it).
    /// </summary>
    public S2C_Login _loginResult;

    /// <summary>
    /// While the tutorial plays.
    /// </summary>
    public bool _isTutorial;

    S2C_PreLogin _preLoginResult;

    /// <summary>
    /// Leaves the info server for the chosen game server and sends the platform pre-login there.
    /// </summary>
    public void ConnectCertainServer(string ip, int port)
    {
        if (!Connect(ip, port))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kServerConnectFail"));
            return;
        }
        PreLogin.GetInstance().UnSaveUserLogin();
    }

    /// <summary>
    /// The pre-login reply: on success the login follows with its account id and key.
    /// </summary>
    public void Recv_S2C_PreLogin(CPacket packet)
    {
        _preLoginResult = packet.GetBsonPacket<S2C_PreLogin>();
        if (_preLoginResult.result == 0)
        {
            SendLoginInfo();
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameSystemMessage.GetPropertyFromLanguage("kLoginFail"), _preLoginResult.result));
        }
    }

    /// <summary>
    /// Logs in to the chosen server with what the pre-login gave.
    /// </summary>
    public void SendLoginInfo()
    {
        C2S_Login data = new C2S_Login();
        data.accountId = _preLoginResult.accountId;
        data.key = _preLoginResult.key;
        data.serverID = ServerManagerUI.instance.ServerItemInfo.serverID;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(data, PacketType.Login);
        SendPacketWaitRequest(packet);
    }

    /// <summary>
    /// Whether the account may change its login (bind a platform ID); the lobby then shows the binding button.
    /// </summary>
    public bool IsChangeLoginState;
}
