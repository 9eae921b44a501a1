/// <summary>
/// The running events.
/// </summary>
public class S2C_Event_List
{
    public int[] events;
}
