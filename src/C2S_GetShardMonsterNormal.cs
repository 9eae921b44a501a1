/// <summary>
/// Trades an area's shards (useType 0) or gems (useType 1) for its normal monster (PacketType.Shard_Get_Normal).
/// </summary>
public class C2S_GetShardMonsterNormal
{
    public int areaIndex;
    public int useType;
}
