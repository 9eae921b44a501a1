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

    /// <summary>1 opens the next area, -1 the previous one, 0 the current one.</summary>
    public int _areaOffset;
    public bool _isReplay;

    public void NextAdvPlayShow()
    {
        _areaOffset = 1;
        Show();
    }

    public void PrevAdvPlayShow()
    {
        _areaOffset = -1;
        Show();
    }

    /// <summary>Opens the lobby to play the last quest again.</summary>
    public void AdvReplay()
    {
        _isReplay = true;
        Show();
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
