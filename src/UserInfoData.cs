using System.Collections.Generic;

/// <summary>
/// The player's data.
/// </summary>
public class UserInfoData
{
    public List<QuestInfo> questInfos = new List<QuestInfo>();

    /// <summary>The player's quest of that id; null when the player has none.</summary>
    public QuestInfo GetQuestInfo(int id)
    {
        return questInfos.Find(q => q.id == id);
    }
}
