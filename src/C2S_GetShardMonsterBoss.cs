/// <summary>
/// Trades an area's shards (useType 0) or gems (useType 1) for its boss (PacketType.Shard_Get_Boss).
/// </summary>
public class C2S_GetShardMonsterBoss
{
    public int areaIndex;
    public int useType;
}
