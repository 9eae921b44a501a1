using UnityEngine;

/// <summary>
/// The guild boss state: the record the server sent with Guild_Quest_Info, and its current boss.
/// </summary>
public class GuildQuestBattleInfo : MonoBehaviour
{
    public static GuildQuestBattleInfo Instance;

    public GuildQuestInfo Guild_Quest_Info = new GuildQuestInfo();

    public GuildBossInfo GetCurBossInfo
    {
        get { return Guild_Quest_Info.BossInfo; }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_Info, Recv_Guild_Quest_Info);
    }

    void Recv_Guild_Quest_Info(CPacket packet)
    {
        Guild_Quest_Info = packet.GetBsonPacket<GuildQuestInfo>();
    }
}
