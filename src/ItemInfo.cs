/// <summary>
/// One stack of items the player owns.
/// </summary>
public class ItemInfo
{
    public int uid;
    public int item_table_id;
    public int stack_count;
}
