using UnityEngine;

/// <summary>
/// The login scene's controller: asks the info server for the login info and the server list, then
/// starts the platform login. The login replies themselves come to ClientSocket and Recv_S2C_Login.
/// </summary>
public class LoginMain : MonoBehaviour
{
    public enum LoginState
    {
        kCDNInfoServerConnect,
        kWaitServerIp,
        kLoginComplete,
    }

    public static LoginMain Instance;

    public LoginState _state;

    public GameObject _loginPanelObj;
    public GameObject _loadPanelObj;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.CDNInfo, new EventHandler(Recv_S2C_CDNInfo));
        PacketManager.Instance.AddPacket(PacketType.PreLoginByPlatform, new EventHandler(ClientSocket.Instance.Recv_S2C_PreLogin));
        PacketManager.Instance.AddPacket(PacketType.Login, new EventHandler(Recv_S2C_Login));

        _state = LoginState.kCDNInfoServerConnect;
        ServerSettings settings = ServerSettings.Load();
        if (!ClientSocket.Instance.Connect(settings.ip, settings.port))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("kServerConnectFail"));
            return;
        }
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_CDNInfo(), PacketType.CDNInfo);
        ClientSocket.Instance.SendPacket(packet);
    }

    void Recv_S2C_CDNInfo(CPacket packet)
    {
        S2C_CDNInfo result = packet.GetBsonPacket<S2C_CDNInfo>();
        ClientSocket.Instance.clientLoginInfo = result.info;
        ServerManagerUI.instance.SetServerList(result.servers);
        _state = LoginState.kWaitServerIp;
        PreLogin.GetInstance().Login();
    }

    /// <summary>
    /// A player without a nickname makes one first; MakeNicknameUI then logs in again.
    /// </summary>
    void Recv_S2C_Login(CPacket packet)
    {
        ClientSocket.Instance._loginResult = packet.GetBsonPacket<S2C_Login>();
        if (string.IsNullOrEmpty(ClientSocket.Instance._loginResult.nickname))
        {
            MakeNicknameUI.Instance.Show();
        }
        else
        {
            _state = LoginState.kLoginComplete;
            // The lobby reads the account data on its first show.
            UserInfo.Instance.SendUserInfo(false);
            LoadingUI.Instance.LoadSecene(LoadingUI.kLOBBY_BRIDGE_SCENE, LoadingUI.LoadingUIState.kLobbyBridge);
        }
    }

    public void ShowLoginPenal(bool show)
    {
        _loginPanelObj.SetActive(show);
    }
}
