/// <summary>
/// Asks for the achievements (PacketType.Achieve_List) changed since update_time.
/// </summary>
public class C2S_Achieve_List
{
    public long update_time;
}
