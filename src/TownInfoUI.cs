using UnityEngine;

/// <summary>
/// The castle information screen; the lobby only opens it.
/// </summary>
public class TownInfoUI : MonoBehaviour
{
    public static TownInfoUI Instance;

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
