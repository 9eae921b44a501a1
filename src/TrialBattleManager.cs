using UnityEngine;

/// <summary>
/// The trial battle.
/// </summary>
public class TrialBattleManager : MonoBehaviour
{
    public static TrialBattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isPlaying;

    public void MagicTrialSceneLoadComplete()
    {
        _isPlaying = true;
    }
}
