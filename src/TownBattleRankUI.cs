using UnityEngine;

/// <summary>
/// The town battle ranking, hidden when a team battle starts.
/// </summary>
public class TownBattleRankUI : MonoBehaviour
{
    public static TownBattleRankUI Instance;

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
