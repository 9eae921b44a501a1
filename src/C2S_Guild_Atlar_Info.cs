/// <summary>
/// Asks for the guild's altars (PacketType.Guild_Atlar_Info). It has no fields.
/// </summary>
public class C2S_Guild_Atlar_Info
{
}
