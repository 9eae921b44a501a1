using UnityEngine;

/// <summary>
/// The hero background view, hidden when a team battle starts.
/// </summary>
public class HeroBG : MonoBehaviour
{
    public static HeroBG Instance;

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
