/// <summary>
/// A row of the quest table: the quest's name and the keys (play points) a run of it takes.
/// </summary>
public class QuestTableData : TableInfo
{
    public string name;
    public int UsePoint;
    public string QuestIcon;
    public int LevelLimit;

    public string Name { get { return name; } }
}
