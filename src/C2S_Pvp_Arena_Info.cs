/// <summary>
/// Asks for the arena's state (PacketType.Pvp_Arena_Info). It has no fields.
/// </summary>
public class C2S_Pvp_Arena_Info
{
}
