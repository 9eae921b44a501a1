/// <summary>
/// A page of the guild ranking, and on the PVP tab the player's guild's rank and scores.
/// </summary>
public class S2C_Guild_Rank
{
    public int result;
    public GuildMessage[] guildMember;
    public int OwnPVPRankGrade;
    public int AttackScore;
    public int DefendScore;
    public int PvpScore;
}
