/// <summary>
/// The player's guild boss record (PacketType.Guild_Quest_Info): attacks and assists made today,
/// and the current boss.
/// </summary>
public class GuildQuestInfo
{
    public int AttackCount;
    public int AssistCount;
    public GuildBossInfo BossInfo = new GuildBossInfo();
}
