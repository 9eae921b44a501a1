/*
 * Lists GuildQuestBattleInfo.Instance.Rooms as pooled GuildQuestRoomSlotUI rows under RoomTable.
 * RefreshInfo copies PrefabRoomSlot only when there are more rooms than rows, fills one row per
 * room, deactivates the surplus and lays out the table again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild quest's rooms, a row a room, and the invite list of the player's room.
/// </summary>
public class GuildQuestRoomUI : MonoBehaviour
{
    public GuildQuestInviteUI QuestInviteUI;
    public GuildQuestRoomSlotUI PrefabRoomSlot;
    public UITable RoomTable;

    private List<GuildQuestRoomSlotUI> m_Slots = new List<GuildQuestRoomSlotUI>();

    public void RefreshInfo()
    {
        List<GuildQuestRoomSlotInfo> rooms = GuildQuestBattleInfo.Instance.Rooms;
        int i = 0;
        for (; i < rooms.Count; i++)
        {
            if (i == m_Slots.Count)
            {
                m_Slots.Add(NGUITools.AddChild(RoomTable.gameObject, PrefabRoomSlot.gameObject).GetComponent<GuildQuestRoomSlotUI>());
            }
            m_Slots[i].Show();
            m_Slots[i].SetInfo(rooms[i]);
        }
        // Surplus rows are kept for later; 2 rooms and 4 rows leave rows 2 and 3 inactive.
        for (; i < m_Slots.Count; i++)
        {
            m_Slots[i].gameObject.SetActive(false);
        }
        RoomTable.Reposition();
    }
}
