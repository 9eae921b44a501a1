using UnityEngine;

/// <summary>
/// The team battle result screen, hidden when the next battle starts.
/// </summary>
public class PvpTeamResultUI : MonoBehaviour
{
    public static PvpTeamResultUI Instance;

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
