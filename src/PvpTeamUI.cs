using UnityEngine;

/// <summary>
/// The team battle screen: the team lobby or the mines lobby.
/// </summary>
public class PvpTeamUI : MonoBehaviour
{
    public static PvpTeamUI Instance;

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

    public enum PvpTeamUIState
    {
        kPvpTeamLobby,
        kPvpResLobby,
    }

    public PvpTeamUIState _state;

    public void ChangeState(PvpTeamUIState state)
    {
        _state = state;
        Show();
    }
}
