using System.Collections.Generic;

/// <summary>
/// The guild trials (Guild_Trial_Info) and the one chosen.
/// </summary>
public class GuildTrialInfo
{
    public static GuildTrialInfo Instance = new GuildTrialInfo();

    public int CurTrialID;
    public List<GuildTrialData> TrialList = new List<GuildTrialData>();

    /// <summary>The trial of that id; null when there is none.</summary>
    public GuildTrialData GetInfoByID(int trialID)
    {
        return TrialList.Find(t => t.TrialID == trialID);
    }

    /// <summary>Takes the reply's trials; the first is chosen unless one is.</summary>
    public void SetTrialList(S2C_Guild_Trial_Info msg)
    {
        TrialList = new List<GuildTrialData>(msg.TrialList);
        if (CurTrialID == 0 && TrialList.Count > 0)
            CurTrialID = TrialList[0].TrialID;
    }

    /// <summary>Makes the trial after the chosen one (the last stays) the chosen one and shows it.</summary>
    public void NextAdvPlayShow()
    {
        ShowTrial(1);
    }

    /// <summary>Makes the trial before the chosen one (the first stays) the chosen one and shows it.</summary>
    public void PrevAdvPlayShow()
    {
        ShowTrial(-1);
    }

    /// <summary>Chooses the trial offset places from the chosen one in the list and opens the hero screen on it, as the trial lobby does.</summary>
    void ShowTrial(int offset)
    {
        int idx = TrialList.FindIndex(t => t.TrialID == CurTrialID) + offset;
        if (idx >= 0 && idx < TrialList.Count)
            CurTrialID = TrialList[idx].TrialID;
        HeroUIManager.Instance.Show(HeroUIConst.ContentType.kGuildTrail);
    }
}
