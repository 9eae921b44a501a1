/// <summary>
/// Asks for the running events (PacketType.Event_List). It has no fields.
/// </summary>
public class C2S_Event_List
{

}
