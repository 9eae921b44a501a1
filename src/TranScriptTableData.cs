/// <summary>
/// A row of the guild boss table: the boss, its name and the rewards of a win (ids and counts in
/// the same order).
/// </summary>
public class TranScriptTableData : TableInfo
{
    public int BossID;
    public string Name;
    public int[] RewardItems = new int[0];
    public int[] RewardNums = new int[0];
}
