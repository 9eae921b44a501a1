/// <summary>
/// A row of the account level table: the level and how much its achievement item rewards are
/// multiplied by.
/// </summary>
public class AccountLevelTableData : TableInfo
{
    public int Level;
    public int AchievementRate;
}
