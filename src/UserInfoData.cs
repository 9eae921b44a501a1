using System;

/// <summary>
/// The player's account as the User_Info reply sends it.
/// </summary>
public class UserInfoData
{
    public string kakaoid;
    public AccountInfo accountInfo = new AccountInfo();
    public int gem;
    public int gold;
    public int friendship_point;
    public int adv_play_point;
    public int adv_play_point_next_charge_seconds;
    public int adv_clear_index;
    public int eliteClearIndex;
    public AreaBossShardInfo[] areaBossShard = new AreaBossShardInfo[0];
    public QuestInfo[] quests = new QuestInfo[0];

    /// <summary>The player's record of the quest; null when the quest has none.</summary>
    public QuestInfo GetQuestInfo(int questID)
    {
        return Array.Find(quests, q => q.id == questID);
    }

    /// <summary>How many times the quest's runs were reset; 0 without a record.</summary>
    public int GetQuestInfoRestTimes(int questID)
    {
        QuestInfo info = GetQuestInfo(questID);
        return info == null ? 0 : info.resetCount;
    }
}
