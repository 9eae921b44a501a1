/// <summary>
/// The Activity_Info reply: the player's activities, kept in ActivityInfo.CurActivityInfo.
/// </summary>
public class S2C_Activity_Info
{
    public Activityinfo[] info = new Activityinfo[0];
}

// Kept in this file: a file Activityinfo.cs would clash with ActivityInfo.cs on a case-blind file system.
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
