/// <summary>
/// The rewards of one rank of the collect event: the rank's slot and its two rewards.
/// </summary>
public class EventGatherRankRewardInfo
{
    public int reward_slot_idx;
    public EventGatherRewardItem[] reward_items = new EventGatherRewardItem[0];
}
