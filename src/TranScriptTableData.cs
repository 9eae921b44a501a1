/// <summary>
/// A row of the guild quest (transcript) table: the boss, its type and its level; its name and the
/// rewards of a win (ids and counts in the same order).
/// </summary>
public class TranScriptTableData : TableInfo
{
    public int BossID;
    public int Type;
    public int Level;
    public string Name;
    public int[] RewardItems = new int[0];
    public int[] RewardNums = new int[0];

    public int id { get { return ID; } }
}
