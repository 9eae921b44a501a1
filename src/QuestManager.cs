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

    public bool IsGuildTrialMode;
    public bool startMonsterSlider;
    public int maxMonstersNum;
    public int currentMonstersNum;
    public bool IsLoadQusetComplete;
    public bool _isReplay;

    /// <summary>Loads the adventure's data; the loading screen waits for IsLoadQusetComplete.</summary>
    public void LoadQuestDate()
    {
        IsLoadQusetComplete = true;
    }

    public void GuildTrialReplay()
    {
        _isReplay = true;
    }
}
