/*
 * Singleton whose _isPlaying flag is set once the guild PvP battle finishes loading; nothing here
 * clears it.
 */
using UnityEngine;

/// <summary>
/// The guild PvP battle.
/// </summary>
public class GuildPVPBattleManager : MonoBehaviour
{
    public static GuildPVPBattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isPlaying;

    public void LoadGuildPVPBattleComplete()
    {
        _isPlaying = true;
    }
}
