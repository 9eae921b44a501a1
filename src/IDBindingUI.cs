using UnityEngine;

/// <summary>
/// The account binding screen (platform ID binding); the lobby only opens it.
/// </summary>
public class IDBindingUI : MonoBehaviour
{
    public static IDBindingUI Instance;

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
