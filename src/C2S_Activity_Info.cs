/// <summary>
/// Asks for the player's activities and their states (PacketType.Activity_Info). It has no fields.
/// </summary>
public class C2S_Activity_Info
{
}
