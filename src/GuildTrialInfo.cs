using UnityEngine;

/// <summary>
/// The guild trial: its adventure areas.
/// </summary>
public class GuildTrialInfo : MonoBehaviour
{
    public static GuildTrialInfo Instance;

    void Awake()
    {
        Instance = this;
    }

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
