/// <summary>
/// The player's record of a quest: stars won, sweep runs left and resets left.
/// </summary>
public class QuestInfo
{
    public int questID;
    public int stars;
    public int wipeOutTimes;
    public int resetCount;
}
