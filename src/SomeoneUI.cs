using UnityEngine;

/// <summary>
/// Another player's town, shown over the lobby.
/// </summary>
public class SomeoneUI : MonoBehaviour
{
    public static SomeoneUI Instance;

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

    public bool IsEnable
    {
        get { return gameObject.activeInHierarchy; }
    }

    public bool _isShowHeros;

    public void StatusShowHeros()
    {
        _isShowHeros = true;
        Show();
    }

    public void StatusRecoveryMemorise()
    {
        _isShowHeros = false;
        Show();
    }
}
