/// <summary>
/// The reply to an adventure's start (PacketType.Adv_Start): the shards the run will drop.
/// </summary>
public class S2C_AdvStart
{
    public int result;
    public int shardDropCount;
}
