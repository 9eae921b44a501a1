using System.Collections.Generic;

/// <summary>
/// The player's items, by uid.
/// </summary>
public class ItemInven
{
    public static ItemInven Instance = new ItemInven();

    public ItemInvenData ItemInvenData = new ItemInvenData();

    public Dictionary<int, ItemInfo> InfoLilsts = new Dictionary<int, ItemInfo>();

    /// <summary>The first stack of the item with that table id; null when the player has none.</summary>
    public ItemInfo GetItem(int tableId)
    {
        foreach (ItemInfo info in InfoLilsts.Values)
            if (info.item_table_id == tableId)
                return info;
        return null;
    }
}
