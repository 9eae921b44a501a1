/// <summary>
/// Revives the player in a guild quest battle (PacketType.Guild_Quest_UserRebirth); UseCash pays in gems.
/// </summary>
public class C2S_Guild_Quest_UserRebirth
{
    public bool UseCash;
}
