/// <summary>
/// A row of the VIP table: a grade, its name and perks text, and the points (money paid) that open it.
/// </summary>
public class VipTableData : TableInfo
{
    public int Grade;
    public string Name;
    public string ToolTip;
    public int OpenPoint;
    public int ArenaRevivalTime;
}
