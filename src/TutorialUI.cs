using UnityEngine;

/// <summary>
/// The tutorial screen: shown while a tutorial plays.
/// </summary>
public class TutorialUI : MonoBehaviour
{
    public static TutorialUI Instance;

    public bool IsPlaying;

    public GameObject _skipQuestionObj;

    void Awake()
    {
        Instance = this;
    }

    public void Tutorial_Start()
    {
        IsPlaying = true;
        gameObject.SetActive(true);
    }

    public void Tutorial_Skip()
    {
        IsPlaying = false;
        gameObject.SetActive(false);
    }

    /// <summary>Asks the second skip question: "skip the tutorial for good?".</summary>
    public void OnTutorialSkipSecondQuestion()
    {
        _skipQuestionObj.SetActive(true);
    }

    /// <summary>True once no tutorial is left to play.</summary>
    public bool IsClearTutorial()
    {
        return !IsPlaying;
    }

    /// <summary>The screens whose showing may step a tutorial on.</summary>
    public enum StartUIEnum
    {
        kQuestResultPanel,
        kTownLobbyUI,
    }

    public StartUIEnum _startUI;

    /// <summary>While the login's tutorial runs, or a tutorial step plays.</summary>
    public bool IsTutorial()
    {
        return ClientSocket.Instance._isTutorial || IsPlaying;
    }

    /// <summary>Shows the tutorial over that screen's object.</summary>
    public void Play(StartUIEnum startUI, GameObject target)
    {
        _startUI = startUI;
        IsPlaying = true;
        gameObject.SetActive(true);
    }

    /// <summary>The tutorial step that waits for the player's action.</summary>
    public enum TutorialActionEventEnum
    {
        kNone = 0,
        kHeroMix,
    }

    public TutorialActionEventEnum ActionEvent = TutorialActionEventEnum.kNone;
}
