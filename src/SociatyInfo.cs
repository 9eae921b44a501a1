using UnityEngine;

/// <summary>
/// The player's guild: the guild screens' requests.
/// </summary>
public class SociatyInfo : MonoBehaviour
{
    public static SociatyInfo Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool IsInGuild
    {
        get { return ClientSocket.Instance._loginResult != null && ClientSocket.Instance._loginResult.guildID != "-1"; }
    }

    public void Send_Guild_NoticeUI()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Guild_Notice_Info(), PacketType.Guild_Notice_Info);
        ClientSocket.Instance.SendPacket(packet);
    }

    public void Send_Guild_Atlar_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Guild_Atlar_Info(), PacketType.Guild_Atlar_Info);
        ClientSocket.Instance.SendPacket(packet);
    }

    public void Send_Guild_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Guild_Info(), PacketType.Guild_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    public void Send_GuildUI_Without_Join()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Guild_WithoutJoin(), PacketType.Guild_WithoutJoin);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }
}
