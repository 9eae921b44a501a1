/// <summary>
/// A row of the shard table, one per area in area order: how many normal monsters and bosses may
/// be had, their shard costs, the boss hero, the tooltip and the icons.
/// </summary>
public class ShardTableData : TableInfo
{
    public int MonsterGetCount;
    public int BossGetCount;
    public int MonsterShardCount;
    public int BossShardCount;
    public int BossID;
    public string ToolTip;
    public string ShardIcon;
    public string MonsterIcon;
}
