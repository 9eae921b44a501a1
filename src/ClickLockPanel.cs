using UnityEngine;

/// <summary>
/// A full-screen panel that swallows taps while the lobby's opening animations play.
/// </summary>
public class ClickLockPanel : MonoBehaviour
{
    public static ClickLockPanel Instance;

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
}
