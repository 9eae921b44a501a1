/// <summary>
/// The guilds open to applications.
/// </summary>
public class S2C_Guild_Open_Join
{
    public int result;
    public GuildMessage[] guilds;
}
