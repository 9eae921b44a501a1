/// <summary>
/// Asks a player without a guild for the guilds that invited them or that they applied to
/// (PacketType.Guild_WithoutJoin). It has no fields.
/// </summary>
public class C2S_Guild_WithoutJoin
{
}
