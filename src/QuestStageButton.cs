using UnityEngine;

/// <summary>
/// A quest button of the stage map.
/// </summary>
public class QuestStageButton : MonoBehaviour
{
    /// <summary>
    /// Makes the stage's quest at that place the current one and shows it, ready to start or sweep,
    /// on the hero screen's adventure state.
    /// </summary>
    public static void ShowQuestReady(int idx)
    {
        QuestManager.Instance.SetCurQuestID(QuestStagePanel.Instance.GetStageIdx(), idx);
        QuestManager.Instance.SetCurQuestInfo();
        HeroUIManager.Instance.Show(HeroUIConst.ContentType.kAdv);
        HeroUIStateAdv.Instance.OnClickQuestButton(idx);
    }
}
