using UnityEngine;

/// <summary>
/// The event collection screen.
/// </summary>
public class EventCollectUI : MonoBehaviour
{
    public static EventCollectUI Instance;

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
