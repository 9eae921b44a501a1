using UnityEngine;

/// <summary>
/// The team battle reward menu, hidden when a team battle starts.
/// </summary>
public class PvpTeamMyReward : MonoBehaviour
{
    public static PvpTeamMyReward Instance;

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
