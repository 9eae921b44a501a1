/// <summary>
/// The achievements' time and badge (0 none, 1 reward, 2 new).
/// </summary>
public class S2C_Achieve_List
{
    public long update_time;
    public int newSign;
}
