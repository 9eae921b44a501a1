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

    /// <summary>1 opens the next trial area, -1 the previous one.</summary>
    public int _areaOffset;

    public void NextAdvPlayShow()
    {
        _areaOffset = 1;
    }

    public void PrevAdvPlayShow()
    {
        _areaOffset = -1;
    }
}
