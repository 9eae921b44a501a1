/// <summary>
/// A member of the player's guild: AppointSum is the member's total contribution, AppointPoint
/// what is left to spend.
/// </summary>
public class GuildMemberMessage
{
    public string nickname;
    public int AppointSum;
    public int AppointPoint;
}
