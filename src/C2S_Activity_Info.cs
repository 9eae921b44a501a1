/// <summary>
/// Asks for the activities (PacketType.Activity_Info). It has no fields.
/// </summary>
public class C2S_Activity_Info
{

}
