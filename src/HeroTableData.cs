/// <summary>
/// A row of the hero table: its icon in the hero atlas, its model code, title, name and grade.
/// </summary>
public class HeroTableData : TableInfo
{
    public string IconID;
    public string DataCode;
    public string Title;
    public string Name;
    public int Grade;
}
