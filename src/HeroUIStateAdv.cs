using UnityEngine;

/// <summary>
/// The hero screen's adventure state: the chosen quest's panel, where it is started or swept
/// (AdvWipeOut).
/// </summary>
public class HeroUIStateAdv : HeroUIStateBase
{
    public static HeroUIStateAdv Instance;

    public GameObject _questPanel;
    public UILabel _questName;

    void Awake()
    {
        Instance = this;
    }

    public override void Show()
    {
        base.Show();
        _questPanel.SetActive(true);
    }

    public override void Hide()
    {
        base.Hide();
        _questPanel.SetActive(false);
    }

    /// <summary>Shows the current quest (at that place of the stage) and its sweep counts.</summary>
    public void OnClickQuestButton(int idx)
    {
        _questPanel.SetActive(true);
        _questName.text = QuestManager.Instance.GetQuestName();
        AdvWipeOut.Instance.OnEnable();
    }

    /// <summary>A potion slot.</summary>
    public class Portion
    {
    }
}
