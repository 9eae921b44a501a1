using UnityEngine;

/// <summary>
/// The adventure quest screen.
/// </summary>
public class AdvQuestUI : MonoBehaviour
{
    public static AdvQuestUI Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Hides the whole screen.</summary>
    public void ShowAllHide()
    {
        gameObject.SetActive(false);
    }

    public UIButton[] _skillButtons;

    /// <summary>Puts the battle's skill buttons back to their usable state.</summary>
    public void ResetSkillButton()
    {
        foreach (UIButton button in _skillButtons)
            button.isEnabled = true;
    }
}
