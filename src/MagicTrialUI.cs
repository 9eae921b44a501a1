using UnityEngine;

/// <summary>
/// The trial screen: challenges, the world boss and the transcript boss.
/// </summary>
public class MagicTrialUI : MonoBehaviour
{
    public static MagicTrialUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    /// <summary>Opens on the trial list: no entry is open yet.</summary>
    public void Show()
    {
        gameObject.SetActive(true);
        _challengeObj.SetActive(false);
        _worldBossObj.SetActive(false);
        _transBossObj.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public GameObject _challengeObj;
    public GameObject _worldBossObj;
    public GameObject _transBossObj;

    public void SendChallengeData()
    {
        TownLobbyUI.Instance.SendChallengeData();
    }

    public void ChallengeEnterClick()
    {
        ChallengeUI.Instance.Show();
        _challengeObj.SetActive(true);
    }

    public void WorldBossEnterClick()
    {
        _worldBossObj.SetActive(true);
    }

    public void OnClickTransBossBtn()
    {
        _transBossObj.SetActive(true);
    }
}
