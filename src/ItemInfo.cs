/// <summary>
/// One stack of items the player owns.
/// </summary>
public class ItemInfo
{
    public int uid;
    public int item_table_id;
    public int stack_count;

    public ItemTableData tableData { get { return ItemTable.GetProperty(item_table_id); } }
}
