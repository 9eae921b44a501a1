/// <summary>
/// The guild trials, each with the runs the player has made of it.
/// </summary>
public class S2C_Guild_Trial_Info
{
    public GuildTrialData[] TrialList;
}
