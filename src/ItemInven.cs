using System.Collections.Generic;
using UnityEngine;
using PROTOCOL.GAME;

/// <summary>
/// The player's items, kept from the Item_Inven reply; InfoLilsts holds them by uid.
/// </summary>
public class ItemInven : MonoBehaviour
{
    public static ItemInven Instance;

    public ItemInvenData ItemInvenData = new ItemInvenData();
    public Dictionary<int, ItemInfo> InfoLilsts = new Dictionary<int, ItemInfo>();
    /// <summary>True once an Item_Inven reply has come since the last request.</summary>
    public bool IsUpdate;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Item_Inven, Recv_S2C_Item_Inven);
    }

    /// <summary>Asks for the items; isWait records the request as awaited until its reply.</summary>
    public void Send_C2S_Item_Inven(bool isWait)
    {
        IsUpdate = false;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Item_Inven(), PacketType.Item_Inven);
        if (isWait)
            ClientSocket.Instance.SendPacketWaitRequest(packet);
        else
            ClientSocket.Instance.SendPacket(packet);
    }

    void Recv_S2C_Item_Inven(CPacket packet)
    {
        ItemInvenData = packet.GetBsonPacket<ItemInvenData>();
        InfoLilsts.Clear();
        foreach (ItemInfo item in ItemInvenData.item)
            InfoLilsts[item.uid] = item;
        IsUpdate = true;
    }

    /// <summary>The first stack of the item table id; null when the bag has none.</summary>
    public ItemInfo GetItem(int itemTableID)
    {
        foreach (ItemInfo item in InfoLilsts.Values)
            if (item.item_table_id == itemTableID)
                return item;
        return null;
    }

    /// <summary>How many of the item table id the bag holds, over all stacks.</summary>
    public int GetItemCountByTableID(int itemTableID)
    {
        int count = 0;
        foreach (ItemInfo item in InfoLilsts.Values)
            if (item.item_table_id == itemTableID)
                count += item.stack_count;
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

    /// <summary>Whether the item shows in one of the bag's tabs: any item with a type.</summary>
    public bool townItemInvenInSixType(ItemInfo info)
    {
        return info.tableData != null && info.tableData.ItemType != ItemTypeEnum.kNone;
    }
}
