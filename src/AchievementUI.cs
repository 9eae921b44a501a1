using UnityEngine;

/// <summary>
/// The achievement screen; kNotify opens it on the achievement that awaits its reward.
/// </summary>
public class AchievementUI : MonoBehaviour
{
    public static AchievementUI Instance;

    public enum StageTypeEnum
    {
        kNotify,
        kList,
    }

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show(StageTypeEnum type)
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public AchieveInfo _lastSlot;

    /// <summary>Shows an achievement's row as it now stands.</summary>
    public void SetupSlot(AchieveInfo info)
    {
        _lastSlot = info;
    }

    /// <summary>Moves an achievement row's progress.</summary>
    public void UpdateProgress(AchieveInfo info)
    {
        _lastSlot = info;
    }
}
