using UnityEngine;

/// <summary>
/// The PvP mode screen: arena, team battle and mines.
/// </summary>
public class PvpModeUI : MonoBehaviour
{
    public static PvpModeUI Instance;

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

    public GameObject PvpResources_NewSign;
    public GameObject _arenaPanel;

    /// <summary>Opens the arena panel in place of the lobby, as the lobby's other screens do.</summary>
    public void OnPvpArenaClick()
    {
        TownLobbyUI.Instance.Hide();
        Show();
        _arenaPanel.SetActive(true);
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpMode);
    }

    public GameObject _knightDuelPanel;

    /// <summary>Opens the knight duel (team battle) panel.</summary>
    public void OnClickKnightDuel()
    {
        Show();
        _arenaPanel.SetActive(false);
        _knightDuelPanel.SetActive(true);
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kKnightDuelUI);
    }
}
