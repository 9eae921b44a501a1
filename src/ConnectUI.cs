using UnityEngine;

/// <summary>
/// The wait screen shown while a request awaits its reply. It starts hidden.
/// </summary>
public class ConnectUI : MonoBehaviour
{
    public static ConnectUI Instance;

    void Awake()
    {
        Instance = this;
        Hide();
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
