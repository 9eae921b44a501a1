/// <summary>
/// The Achieve_List reply: the time of the list and every achievement's progress.
/// </summary>
public class S2C_Achieve_List
{
    public long update_time;
    public AchieveInfo[] achieves = new AchieveInfo[0];
}
