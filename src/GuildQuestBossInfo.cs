/// <summary>
/// The guild quest's current boss.
/// </summary>
public class GuildQuestBossInfo
{
    public int BossID;
}
