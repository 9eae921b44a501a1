/// <summary>
/// A reward of EventGatherRankRewardInfo: an ItemTable id and a count.
/// </summary>
public class EventGatherRewardItem
{
    public int table_id;
    public int count;
}
