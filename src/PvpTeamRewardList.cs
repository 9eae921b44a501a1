using UnityEngine;

/// <summary>
/// The team battle reward list, hidden when a team battle starts.
/// </summary>
public class PvpTeamRewardList : MonoBehaviour
{
    public static PvpTeamRewardList Instance;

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
