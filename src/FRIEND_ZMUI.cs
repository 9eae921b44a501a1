using UnityEngine;

/// <summary>
/// The comrades screen; the lobby only opens it.
/// </summary>
public class FRIEND_ZMUI : MonoBehaviour
{
    public static FRIEND_ZMUI Instance;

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

    public void Show(bool isLobby)
    {
        _isLobby = isLobby;
        Show();
    }

    public bool _isLobby;
}
