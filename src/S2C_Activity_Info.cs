/// <summary>
/// The Activity_Info reply: the player's activities, kept in ActivityInfo.CurActivityInfo.
/// </summary>
public class S2C_Activity_Info
{
    public Activityinfo[] info = new Activityinfo[0];
}
