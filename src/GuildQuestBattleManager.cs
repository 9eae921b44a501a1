using UnityEngine;

/// <summary>
/// The guild quest battle's requests: reviving the player for gems; its end shows the win and what it
/// brought.
/// </summary>
public class GuildQuestBattleManager : MonoBehaviour
{
    public static GuildQuestBattleManager Instance;

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_UserRebirth, Recv_Guild_Quest_UserRebirth);
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_End, Recv_GuildQuestEnd);
    }

    public void Send_Guild_Quest_UseCashRebirth()
    {
        C2S_Guild_Quest_UserRebirth msg = new C2S_Guild_Quest_UserRebirth();
        msg.UseCash = true;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(msg, PacketType.Guild_Quest_UserRebirth);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void Recv_Guild_Quest_UserRebirth(CPacket packet)
    {
        S2C_Guild_Quest_UserRebirth msg = packet.GetBsonPacket<S2C_Guild_Quest_UserRebirth>();
        if (msg.result != 0)
        {
            Debug.LogError("guild quest rebirth error : " + msg.result);
            return;
        }
        GuildQuestBattleResponUI.Instance.Hide();
    }

    int _gold;
    int _exp;

    public int GetGold()
    {
        return _gold;
    }

    public int GetExp()
    {
        return _exp;
    }

    void Recv_GuildQuestEnd(CPacket packet)
    {
        S2C_GuildQuestEnd end = packet.GetBsonPacket<S2C_GuildQuestEnd>();
        _gold = end.getGold;
        _exp = end.getExp;
        AdvQuestUI.Instance.AdvBattleType = BattleTypeEnum.kGuildQuest;
        AdvQuestResultUI.Instance.ShowGuildQuestWinResult();
    }

    public bool _isPlaying;

    /// <summary>The battle has loaded; it brings the battle screen (the adventure's) when there is none, as the adventure lobby does.</summary>
    public void LoadQuestComplete()
    {
        _isPlaying = true;
        AdvQuestUI.Create();
    }
}
