/// <summary>
/// The guild boss being fought.
/// </summary>
public class GuildBossInfo
{
    public int BossID;
}
