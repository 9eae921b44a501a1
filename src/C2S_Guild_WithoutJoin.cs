/// <summary>
/// Asks for the guilds one may join (PacketType.Guild_WithoutJoin). It has no fields.
/// </summary>
public class C2S_Guild_WithoutJoin
{

}
