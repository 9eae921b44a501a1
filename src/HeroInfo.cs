/// <summary>
/// One hero the player owns.
/// </summary>
public class HeroInfo
{
    public int uid;
    public int hero_table_id;
    public int level;
    public int exp;

    public HeroTableData tableData
    {
        get { return HeroTable.GetProperty(hero_table_id); }
    }
}
