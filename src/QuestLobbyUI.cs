using UnityEngine;

/// <summary>
/// The adventure lobby: the areas and their stages.
/// </summary>
public class QuestLobbyUI : MonoBehaviour
{
    public static QuestLobbyUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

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

    public void AdvReplay()
    {
        _isReplay = true;
        Show();
    }
}
