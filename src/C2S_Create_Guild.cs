/// <summary>
/// Creates a guild (PacketType.Guild_Create); isAuto accepts applicants without asking.
/// </summary>
public class C2S_Create_Guild
{
    public string guildName;
    public bool isAuto;
}
