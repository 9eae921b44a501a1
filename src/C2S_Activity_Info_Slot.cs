/// <summary>
/// Asks for the server-fed rows of one activity type (PacketType.Activity_Info_Slot).
/// </summary>
public class C2S_Activity_Info_Slot
{
    public int type;
}
