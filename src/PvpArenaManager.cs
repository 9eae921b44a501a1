using UnityEngine;

/// <summary>
/// The arena: its daily times, its info and its battle.
/// </summary>
public class PvpArenaManager : MonoBehaviour
{
    public static PvpArenaManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public PvpArenaReady _pvpArenaReady = new PvpArenaReady();
    public bool _isTimeInfo;
    public bool _isPlaying;

    public void StartTimeInfo()
    {
        _isTimeInfo = true;
    }

    public void PvpArenaSceneLoadComplete()
    {
        _isPlaying = true;
    }

    public void Send_C2S_Pvp_Arena_Info()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Pvp_Arena_Info(), PacketType.Pvp_Arena_Info);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }
}
