using UnityEngine;

/// <summary>
/// The arena screen.
/// </summary>
public class PvpArenaUI : MonoBehaviour
{
    public static PvpArenaUI Instance;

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

    public enum PvpArenaUIState
    {
        kPvpArenaLobby,
        kPvpArenaPlay,
    }

    public PvpArenaUIState _state;

    public void ChangeState(PvpArenaUIState state)
    {
        _state = state;
        Show();
    }
}
