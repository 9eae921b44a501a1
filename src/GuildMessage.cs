/// <summary>
/// A guild as the server lists it: IsApply is 1 for an invitation to it, 2 once the player has
/// applied; RankNum and the scores are its ranking values.
/// </summary>
public class GuildMessage
{
    public string UID;
    public string Name;
    public int Level;
    public int IsApply;
    public int RankNum;
    public int AttackScore;
    public int DefendScore;
    public int PvpScore;
}
