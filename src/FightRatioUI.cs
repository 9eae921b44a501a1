using UnityEngine;

/// <summary>
/// The fight ratio popup: a short text that shows what changed.
/// </summary>
public class FightRatioUI : MonoBehaviour
{
    public static FightRatioUI Instance;

    public UILabel _label;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void PlayAniation(string text)
    {
        _label.text = text;
        gameObject.SetActive(true);
    }

    /// <summary>Pops up the fight ratio after an adventure.</summary>
    public void SetAdventureFightRatio()
    {
        gameObject.SetActive(true);
    }
}
