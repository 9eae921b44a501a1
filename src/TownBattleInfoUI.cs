/*
 * Town battle info panel that Awake hides. RankShow shows the panel and activates the ranking
 * object; Hide leaves that object active for the next opening.
 */
using UnityEngine;

/// <summary>
/// The town battle information: the ranking tab.
/// </summary>
public class TownBattleInfoUI : MonoBehaviour
{
    public static TownBattleInfoUI Instance;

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

    public GameObject _rankObj;

    public void RankShow()
    {
        Show();
        _rankObj.SetActive(true);
    }
}
