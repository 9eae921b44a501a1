/// <summary>
/// The player's shards of an area, and how many normal monsters and bosses were had for them.
/// </summary>
public class AreaBossShard
{
    public int areaIndex;
    public int getCountNormal;
    public int getCountBoss;
    public int shardCount;
}
