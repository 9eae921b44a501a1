using UnityEngine;

/// <summary>
/// The fight ratio (power) display that pops up over a screen.
/// </summary>
public class FightRatioUI : MonoBehaviour
{
    public static FightRatioUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    /// <summary>Pops up the fight ratio after an adventure.</summary>
    public void SetAdventureFightRatio()
    {
        gameObject.SetActive(true);
    }
}
