/// <summary>
/// The guild war's altars and who holds them.
/// </summary>
public class S2C_guild_newwar_info
{
    public int result;
    public Altar_Info[] altars;
}
