/// <summary>
/// A row of the guild quest (transcript) table: the boss, its type and its level.
/// </summary>
public class TranScriptTableData : TableInfo
{
    public int BossID;
    public int Type;
    public int Level;

    public int id { get { return ID; } }
}
