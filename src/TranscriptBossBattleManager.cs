/*
 * A singleton holding an _isPlaying flag that starts false and is set true once LoadSceneComplete
 * is called.
 */
using UnityEngine;

/// <summary>
/// The transcript boss battle.
/// </summary>
public class TranscriptBossBattleManager : MonoBehaviour
{
    public static TranscriptBossBattleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isPlaying;

    public void LoadSceneComplete()
    {
        _isPlaying = true;
    }
}
