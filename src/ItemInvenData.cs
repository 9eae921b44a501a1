/// <summary>
/// The Item_Inven reply: the player's item stacks.
/// </summary>
public class ItemInvenData
{
    public ItemInfo[] item = new ItemInfo[0];
}
