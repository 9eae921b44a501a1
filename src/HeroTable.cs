/// <summary>
/// The hero table, found by hero id.
/// </summary>
public class HeroTable
{
    public static HeroTableData GetProperty(int id)
    {
        return Table<HeroTableData>.GetProperty(id);
    }
}
