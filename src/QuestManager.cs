using UnityEngine;

/// <summary>
/// The adventure's quests and what they hand out.
/// </summary>
public class QuestManager : MonoBehaviour
{
    public static QuestManager Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Whether the item bag (Global ItemInvenMax stacks) has room for itemCnt more items and
    /// equipCnt more pieces of equipment.
    /// </summary>
    public bool EnoughItemCntInBag(int itemCnt, int equipCnt)
    {
        int used = ItemInven.Instance != null ? ItemInven.Instance.InfoLilsts.Count : 0;
        return used + itemCnt + equipCnt <= Table<GlobalTableData>.GetProperty("ItemInvenMax").Note;
    }
}
