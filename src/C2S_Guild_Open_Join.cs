/// <summary>
/// Asks for the guilds open to applications (PacketType.Guild_Open_Join). It has no fields.
/// </summary>
public class C2S_Guild_Open_Join
{
}
