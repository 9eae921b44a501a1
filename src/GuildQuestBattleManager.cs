using UnityEngine;

/// <summary>
/// The guild quest battle.
/// </summary>
public class GuildQuestBattleManager : MonoBehaviour
{
    public static GuildQuestBattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isPlaying;

    public void LoadQuestComplete()
    {
        _isPlaying = true;
    }
}
