using UnityEngine;

/// <summary>
/// The guild boss battle: what it won. Its end packet shows the win on the result screen.
/// </summary>
public class GuildQuestBattleManager : MonoBehaviour
{
    public static GuildQuestBattleManager Instance;

    int _gold;
    int _exp;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_End, Recv_GuildQuestEnd);
    }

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
}
