using UnityEngine;

/// <summary>
/// The hero screen's guild trial state: the chosen trial and the runs made of it.
/// </summary>
public class HeroUIStateGuildTrial : HeroUIStateBase
{
    public static HeroUIStateGuildTrial Instance;

    public UILabel _wipeOutTimesLabel;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Shows the chosen trial's runs.</summary>
    public void RefreshWipeOutTimes()
    {
        GuildTrialData info = GuildTrialInfo.Instance.GetInfoByID(GuildTrialInfo.Instance.CurTrialID);
        _wipeOutTimesLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Number_Surplus") + "{0}", info == null ? 0 : info.Times);
    }
}
