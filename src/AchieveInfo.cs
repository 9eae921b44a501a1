/// <summary>
/// The player's progress on an achievement: its count so far, and reward true while its reward can
/// be claimed. Data is its AchieveTable row.
/// </summary>
public class AchieveInfo
{
    public int id;
    public int count;
    public bool reward;

    public AchieveTableData Data { get { return Table<AchieveTableData>.GetProperty(id); } }
}
