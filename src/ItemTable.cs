/// <summary>
/// The item table (Resources/Table/ItemTableData.json).
/// </summary>
public class ItemTable
{
    public static ItemTableData GetProperty(int id)
    {
        return Table<ItemTableData>.GetProperty(id);
    }
}
