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
}
