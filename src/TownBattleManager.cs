using UnityEngine;

/// <summary>
/// The town battle: the loaded scene starts a plunder or PvE battle.
/// </summary>
public class TownBattleManager : MonoBehaviour
{
    public static TownBattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isPlaying;
    public bool _isPve;

    public void TownBattleSceneLoadComplete()
    {
        _isPve = false;
        _isPlaying = true;
    }

    public void TownBattlePveSceneLoadComplete()
    {
        _isPve = true;
        _isPlaying = true;
    }
}
