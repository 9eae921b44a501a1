/// <summary>
/// Asks for the player's guild (PacketType.Guild_Info). It has no fields.
/// </summary>
public class C2S_Guild_Info
{
}
