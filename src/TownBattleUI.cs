using UnityEngine;

/// <summary>
/// The town battle screen, shown when the town battle scene has loaded.
/// </summary>
public class TownBattleUI : MonoBehaviour
{
    public static TownBattleUI Instance;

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
