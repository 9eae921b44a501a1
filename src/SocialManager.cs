/*
 * Singleton whose two flags record that the leaderboard or the achievement screen was requested;
 * the Show methods only set them, and nothing here clears them.
 */
using UnityEngine;

/// <summary>
/// The platform leaderboard and achievement screens.
/// </summary>
public class SocialManager : MonoBehaviour
{
    public static SocialManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isShowLeaderboard;
    public bool _isShowAchievement;

    public void ShowLearderboard()
    {
        _isShowLeaderboard = true;
    }

    public void ShowAchievement()
    {
        _isShowAchievement = true;
    }
}
