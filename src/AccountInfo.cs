/// <summary>
/// The account's level and exp, and the exp the next level takes.
/// </summary>
public class AccountInfo
{
    public int level;
    public int exp;
    public int nextLevelExp;
}
