/// <summary>
/// The collect event's rank rewards (PacketType.Event_Gather_RankRewardList), one per rank.
/// </summary>
public class S2C_Event_Gather_RankRewardList
{
    public int result;
    public EventGatherRankRewardInfo[] infos = new EventGatherRankRewardInfo[0];
}
