using UnityEngine;

/// <summary>
/// The top bar over the lobby and the screens, in the state of the screen under it.
/// </summary>
public class TopInfoUI : MonoBehaviour
{
    public static TopInfoUI Instance;

    public enum TopInfoUIState
    {
        kTownLobby,
        kMagicDragonBoxUI,
    }

    public TopInfoUIState _state = TopInfoUIState.kTownLobby;
    public TopInfoUIState _preState = TopInfoUIState.kTownLobby;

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

    public void ChangeState(TopInfoUIState state)
    {
        _preState = _state;
        _state = state;
    }
}
