/// <summary>
/// A row of the VIP table: a grade and its perks; ArenaRevivalTime is the revival wait it takes off,
/// in hundredths of a second.
/// </summary>
public class VipTableData : TableInfo
{
    public int Grade;
    public int ArenaRevivalTime;
}
