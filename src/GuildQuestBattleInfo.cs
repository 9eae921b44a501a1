using UnityEngine;

/// <summary>
/// The guild quest being readied: CurQuestIdx is -1 without one.
/// </summary>
public class GuildQuestBattleInfo : MonoBehaviour
{
    public static GuildQuestBattleInfo Instance;

    void Awake()
    {
        Instance = this;
    }

    public int CurQuestIdx = -1;
}
