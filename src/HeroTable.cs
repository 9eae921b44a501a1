/// <summary>
/// The hero table (Resources/Table/HeroTableData.json).
/// </summary>
public class HeroTable
{
    public static HeroTableData GetProperty(int id)
    {
        return Table<HeroTableData>.GetProperty(id);
    }
}
