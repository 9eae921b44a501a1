/// <summary>
/// Asks for the guild's notices (PacketType.Guild_Notice_Info). It has no fields.
/// </summary>
public class C2S_Guild_Notice_Info
{
}
