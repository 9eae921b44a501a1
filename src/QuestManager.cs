using UnityEngine;

/// <summary>
/// The adventure being played: its data load and the monster count the loading screen shows.
/// </summary>
public class QuestManager : MonoBehaviour
{
    public static QuestManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool IsGuildTrialMode;
    public bool startMonsterSlider;
    public int maxMonstersNum;
    public int currentMonstersNum;
    public bool IsLoadQusetComplete;
    public bool _isReplay;

    public void LoadQuestDate()
    {
        IsLoadQusetComplete = true;
    }

    public void GuildTrialReplay()
    {
        _isReplay = true;
    }
}
