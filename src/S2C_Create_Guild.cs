/// <summary>
/// The reply to C2S_Create_Guild: result 0 is created, with the new guild's UID.
/// </summary>
public class S2C_Create_Guild
{
    public int result;
    public string guildUID;
}
