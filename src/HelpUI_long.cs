using UnityEngine;

/// <summary>
/// The long help screen about the dragon veins; the lobby only opens it.
/// </summary>
public class HelpUI_long : MonoBehaviour
{
    public static HelpUI_long Instance;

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
