using UnityEngine;

/// <summary>
/// The mailbox screen; the lobby only opens it.
/// </summary>
public class MailUI : MonoBehaviour
{
    public static MailUI Instance;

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
