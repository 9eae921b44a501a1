using UnityEngine;

/// <summary>
/// The challenge battle.
/// </summary>
public class ChallengeBattleManager : MonoBehaviour
{
    public static ChallengeBattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isPlaying;

    public void ChallengeSceneLoadComplete()
    {
        _isPlaying = true;
    }
}
