public class ItemTable
{
    /// <summary>The row of that item id; null when the table has none.</summary>
    public static ItemTableData GetProperty(int id)
    {
        return Table<ItemTableData>.GetProperty(id);
    }
}
