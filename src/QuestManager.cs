using UnityEngine;

/// <summary>
/// The adventure's quests and what they hand out: the current quest's id and index, type and
/// stars, and what the last run won. Quest ids count from 10001 (common) and 20001 (elite), ten
/// quests a stage.
/// </summary>
public class QuestManager : MonoBehaviour
{
    public static QuestManager Instance;

    public int CurCurQuestID;
    public int CurStarLevel;
    public QuestType questType;
    public bool IsGuildTrialMode;
    public bool IsAuto;

    /// <summary>The quest's index among its type's quests: stage × 10 + its place in the stage.</summary>
    public int _currentQuestIdx;

    public int _getGold;
    public int _getExp;
    public bool _bQuestClear;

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

    /// <summary>Makes the quest at that place of that stage, of the current type, the current one.</summary>
    public void SetCurQuestID(int stageIdx, int idx)
    {
        _currentQuestIdx = stageIdx * 10 + idx;
        CurCurQuestID = (questType == QuestType.Elite ? 20001 : 10001) + _currentQuestIdx;
    }

    /// <summary>Takes the current quest's stars from the player's record (0 without one).</summary>
    public void SetCurQuestInfo()
    {
        QuestInfo info = UserInfo.Instance.UserInfoData.GetQuestInfo(CurCurQuestID);
        CurStarLevel = info == null ? 0 : info.stars;
    }

    /// <summary>The current quest's record takes the runs left that the server sent.</summary>
    public void SyncQuestInfo(int wipeOutTimes)
    {
        QuestInfo info = UserInfo.Instance.UserInfoData.GetQuestInfo(CurCurQuestID);
        if (info != null)
            info.wipeOutTimes = wipeOutTimes;
    }

    public string GetQuestName()
    {
        QuestTableData data = Table<QuestTableData>.GetProperty(CurCurQuestID);
        return data == null ? string.Empty : data.name;
    }

    public bool startMonsterSlider;
    public int maxMonstersNum;
    public int currentMonstersNum;
    /// <summary>The adventure has loaded once all its monsters are made.</summary>
    public bool IsLoadQusetComplete
    {
        get { return currentMonstersNum >= maxMonstersNum; }
    }

    /// <summary>Starts loading the adventure: none of its maxMonstersNum monsters is made yet.</summary>
    public void LoadQuestDate()
    {
        currentMonstersNum = 0;
    }

    /// <summary>Reopens the chosen guild trial, as its next and previous do.</summary>
    public void GuildTrialReplay()
    {
        HeroUIManager.Instance.Show(HeroUIConst.ContentType.kGuildTrail);
    }
}
