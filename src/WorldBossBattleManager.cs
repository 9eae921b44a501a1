using UnityEngine;

/// <summary>
/// The world boss: its daily times and its battle.
/// </summary>
public class WorldBossBattleManager : MonoBehaviour
{
    public static WorldBossBattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isTimeInfo;
    public bool _isPlaying;

    public void StartTimeInfo()
    {
        _isTimeInfo = true;
    }

    public void WorldBossSceneLoadComplete()
    {
        _isPlaying = true;
    }
}
