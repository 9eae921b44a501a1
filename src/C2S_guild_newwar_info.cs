/// <summary>
/// Asks for the guild war's altars (PacketType.guild_newwar_info). It has no fields.
/// </summary>
public class C2S_guild_newwar_info
{
}
