using UnityEngine;

/// <summary>
/// The event list screen; the lobby only opens it.
/// </summary>
public class EventUI : MonoBehaviour
{
    public static EventUI Instance;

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
