/// <summary>
/// An item stack in the player's bag; tableData is its ItemTable row.
/// </summary>
public class ItemInfo
{
    public int uid;
    public int item_table_id;
    public int stack_count;
    /// <summary>Set by the lobby once the bag badge has shown the item.</summary>
    public bool isOldDesign;

    public ItemTableData tableData { get { return ItemTable.GetProperty(item_table_id); } }
}
