/// <summary>
/// The player's shards of an adventure area and the monsters got for them (UserInfoData.areaBossShard).
/// </summary>
public class AreaBossShardInfo
{
    public int areaIndex;
    public int shardCount;
    public int getCountNormal;
    public int getCountBoss;
}
