/// <summary>
/// Applies to a guild, or with isApply false cancels the application (PacketType.Guild_ApplyOrCancel).
/// </summary>
public class C2S_Guild_ApplyOrCancel
{
    public string guildUID;
    public bool isApply;
}
