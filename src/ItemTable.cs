/// <summary>
/// The item table, found by item id.
/// </summary>
public class ItemTable
{
    public static ItemTableData GetProperty(int id)
    {
        return Table<ItemTableData>.GetProperty(id);
    }
}
