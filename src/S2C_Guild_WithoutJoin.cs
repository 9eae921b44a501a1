/// <summary>
/// The guilds that invited the player (IsApply 1) and those applied to (IsApply 2).
/// </summary>
public class S2C_Guild_WithoutJoin
{
    public int result;
    public GuildMessage[] guilds;
}
