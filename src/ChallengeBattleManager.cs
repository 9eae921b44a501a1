/*
 * Keeps the current challenge's id, score, gold and exp won and its clear flag in a scene
 * singleton. The quest name is looked up by that id, and play is flagged once the challenge scene
 * has loaded.
 */
using UnityEngine;

/// <summary>
/// The challenge battle: the challenge fought, its score and what it won.
/// </summary>
public class ChallengeBattleManager : MonoBehaviour
{
    public static ChallengeBattleManager Instance;

    public int CurChallengeID;
    public int CurChallengeIntegral;
    public SecureInt _getGold = new SecureInt(0);
    public SecureInt _getExp = new SecureInt(0);
    public bool _bQuestClear;

    void Awake()
    {
        Instance = this;
    }

    public string GetQuestName()
    {
        QuestTableData data = Table<QuestTableData>.GetProperty(CurChallengeID);
        // A challenge id with no quest table row gives an empty name rather than null.
        return data == null ? string.Empty : data.name;
    }

    public bool _isPlaying;

    public void ChallengeSceneLoadComplete()
    {
        _isPlaying = true;
    }
}
