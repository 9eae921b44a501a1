/*
 * Requests the player's guild data and sends the replies to the guild screens. Awake registers the
 * Guild_Info and Guild_WithoutJoin handlers. A successful Guild_Info reply is stored in GuildInfo
 * and opens GuildUIWithJoin. A successful Guild_WithoutJoin reply clears GuildUIWithoutJoin's
 * apply list, loads the offered guilds into it and shows it. IsInGuild reads membership from the
 * login result, not from GuildInfo. The notice and altar requests are sent without waiting, and no
 * handler for their replies is registered here.
 */
using UnityEngine;

/// <summary>
/// The player's guild: asks for it and keeps the reply as GuildInfo, or, without a guild, opens the
/// screen for joining or creating one.
/// </summary>
public class SociatyInfo : MonoBehaviour
{
    public static SociatyInfo Instance;

    public S2C_Guild_Info GuildInfo;
    /// <summary>
    /// Kept out of Unity serialization, and set only when a without-join reply succeeds.
    /// </summary>
    [System.NonSerialized]
    public GuildUIWithoutJoin SociatyUIWithoutJoin;

    /// <summary>The login's guildID is "-1" without a guild.</summary>
    public bool IsInGuild
    {
        get
        {
            S2C_Login login = ClientSocket.Instance._loginResult;
            // False before login, for a null or empty guildID, and for "-1"; any other string,
            // such as "42", counts as being in a guild.
            return login != null && !string.IsNullOrEmpty(login.guildID) && login.guildID != "-1";
        }
    }

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.Guild_Info, Recv_Guild_Info);
        PacketManager.Instance.AddPacket(PacketType.Guild_WithoutJoin, Recv_Guild_WithoutJoin);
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

    void Recv_Guild_Info(CPacket packet)
    {
        S2C_Guild_Info msg = packet.GetBsonPacket<S2C_Guild_Info>();
        if (msg.result != 0)
        {
            Debug.LogError("guild info error : " + msg.result);
            return;
        }
        // Replaced only on success, so an error keeps the previous reply.
        GuildInfo = msg;
        GuildUIWithJoin.Instance.Show();
    }

    void Recv_Guild_WithoutJoin(CPacket packet)
    {
        S2C_Guild_WithoutJoin msg = packet.GetBsonPacket<S2C_Guild_WithoutJoin>();
        if (msg.result != 0)
        {
            Debug.LogError("guild without join error : " + msg.result);
            return;
        }
        SociatyUIWithoutJoin = GuildUIWithoutJoin.Instance;
        // Cleared before InitData, so applications from an earlier opening don't linger.
        SociatyUIWithoutJoin.ClearApplyItem();
        // A missing guild list is passed on as empty.
        SociatyUIWithoutJoin.InitData(msg.guilds ?? new GuildMessage[0]);
        SociatyUIWithoutJoin.Show();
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
}
