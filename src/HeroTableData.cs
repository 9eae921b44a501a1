/// <summary>
/// A row of the hero table: its icon in the hero atlas.
/// </summary>
public class HeroTableData : TableInfo
{
    public string IconID;
    public int Grade;
}
