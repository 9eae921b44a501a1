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
}
