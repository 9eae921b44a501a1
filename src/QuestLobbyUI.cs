using UnityEngine;

/// <summary>
/// The adventure lobby: the stage map of common or elite quests.
/// </summary>
public class QuestLobbyUI : MonoBehaviour
{
    public static QuestLobbyUI Instance;

    public QuestStagePanel _questStagePanel;

    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>Shows the map's quests of that type, at the current stage.</summary>
    public void ChangeQuestType(QuestType type)
    {
        QuestManager.Instance.questType = type;
        _questStagePanel.SetStage(_questStagePanel.GetStageIdx(), (int)type);
    }

    /// <summary>Shows the stage of the area after the last quest's, of its type (the last of the eight areas stays).</summary>
    public void NextAdvPlayShow()
    {
        Show();
        _questStagePanel.SetStage(Mathf.Clamp(QuestManager.Instance._currentQuestIdx / 10 + 1, 0, (int)ShardUI.ShardState.MAX - 1), (int)QuestManager.Instance.questType);
    }

    /// <summary>Shows the stage of the area before the last quest's, of its type (the first area stays).</summary>
    public void PrevAdvPlayShow()
    {
        Show();
        _questStagePanel.SetStage(Mathf.Clamp(QuestManager.Instance._currentQuestIdx / 10 - 1, 0, (int)ShardUI.ShardState.MAX - 1), (int)QuestManager.Instance.questType);
    }

    /// <summary>Opens the lobby at the last quest's stage, with that quest's ready panel, to play it again.</summary>
    public void AdvReplay()
    {
        Show();
        _questStagePanel.SetStage(QuestManager.Instance._currentQuestIdx / 10, (int)QuestManager.Instance.questType);
        QuestStageButton.ShowQuestReady(QuestManager.Instance._currentQuestIdx % 10);
    }

    int _lastCommonIndex = 10001;
    int _lastEliteIndex = 20001;

    /// <summary>The common quest (its id, 10001 on) that GotoCommonLevel shows the stage of.</summary>
    public void SetLastCommonIndex(int index)
    {
        _lastCommonIndex = index;
    }

    /// <summary>The elite quest (its id, 20001 on) that GotoEliteLevel shows the stage of.</summary>
    public void SetLastEliteIndex(int index)
    {
        _lastEliteIndex = index;
    }

    /// <summary>Shows the common quests' stage that holds the last common quest set.</summary>
    public void GotoCommonLevel(GameObject sender)
    {
        QuestManager.Instance.questType = QuestType.Common;
        _questStagePanel.SetStage((_lastCommonIndex - 1) % 10000 / 10, (int)QuestType.Common);
    }

    /// <summary>Shows the elite quests' stage that holds the last elite quest set.</summary>
    public void GotoEliteLevel(GameObject sender)
    {
        QuestManager.Instance.questType = QuestType.Elite;
        _questStagePanel.SetStage((_lastEliteIndex - 1) % 10000 / 10, (int)QuestType.Elite);
    }
}
