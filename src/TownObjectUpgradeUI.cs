using UnityEngine;

/// <summary>
/// The town building's upgrade screen.
/// </summary>
public class TownObjectUpgradeUI : MonoBehaviour
{
    public static TownObjectUpgradeUI Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
