/// <summary>
/// The player's record of a quest: stars won, sweeps made today, resets and buys.
/// </summary>
public class QuestInfo
{
    public int id;
    public int stars;
    public int wipeOutTimes;
    public int resetCount;
    public int buy_count;
}
