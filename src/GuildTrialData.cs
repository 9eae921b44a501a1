/// <summary>
/// A guild trial and how many times the player has run it today.
/// </summary>
public class GuildTrialData
{
    public int TrialID;
    public int Times;
}
