/// <summary>
/// One activity of the Activity_Info reply: its id (an ActivityRewardTableData row), its state
/// (0 not reached, 1 claimable, 2 claimed) and the player's progress in it.
/// </summary>
public class Activityinfo
{
    public int activity_id;
    public int state;
    public int param;
}
