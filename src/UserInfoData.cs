/// <summary>
/// The player's account data.
/// </summary>
public class UserInfoData
{
    public int gold;
    public int gem;
    public int adv_play_point;
    public AccountInfo accountInfo = new AccountInfo();
    public AreaBossShard[] areaBossShard = new AreaBossShard[0];
    public QuestInfo[] questInfo = new QuestInfo[0];

    /// <summary>The player's record of the quest; null when there is none.</summary>
    public QuestInfo GetQuestInfo(int questID)
    {
        return System.Array.Find(questInfo, q => q.questID == questID);
    }

    /// <summary>The resets left of the quest's record; 0 without a record.</summary>
    public int GetQuestInfoRestTimes(int questID)
    {
        QuestInfo info = GetQuestInfo(questID);
        return info == null ? 0 : info.resetCount;
    }
}
