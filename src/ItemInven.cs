using System.Collections.Generic;

/// <summary>
/// The player's items, by uid.
/// </summary>
public class ItemInven
{
    public static ItemInven Instance = new ItemInven();

    public Dictionary<int, ItemInfo> InfoLilsts = new Dictionary<int, ItemInfo>();

    /// <summary>The first stack of the item with that table id; null when the player has none.</summary>
    public ItemInfo GetItem(int tableId)
    {
        foreach (ItemInfo info in InfoLilsts.Values)
            if (info.item_table_id == tableId)
                return info;
        return null;
    }

    public int GetItemCountByTableID(int tableId)
    {
        int count = 0;
        foreach (ItemInfo info in InfoLilsts.Values)
            if (info.item_table_id == tableId)
                count += info.stack_count;
        return count;
    }

    /// <summary>Takes the server's count of an item: the player's stack of that item id gets it.</summary>
    public void SyncItemInfoByItemID(ItemInfo info)
    {
        if (info == null)
            return;
        ItemInfo own = GetItem(info.item_table_id);
        if (own != null)
            own.stack_count = info.stack_count;
        else
            InfoLilsts[info.uid] = info;
    }

    /// <summary>Asks the server for the items (Item_Inven), waiting for the reply when asked.</summary>
    public void Send_C2S_Item_Inven(bool isWait)
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new object(), PacketType.Item_Inven);
        if (isWait)
            ClientSocket.Instance.SendPacketWaitRequest(packet);
        else
            ClientSocket.Instance.SendPacket(packet);
    }
}
