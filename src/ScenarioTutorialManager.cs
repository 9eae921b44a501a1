/*
 * Records which tutorial battle scene has loaded: each OnLoadScene method sets its own flag, and
 * nothing here clears either flag.
 */
using UnityEngine;

/// <summary>
/// The scripted tutorial battles.
/// </summary>
public class ScenarioTutorialManager : MonoBehaviour
{
    public static ScenarioTutorialManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool _isTownBattle;
    public bool _isQuestBattle;

    public void OnLoadSceneTownBattle()
    {
        _isTownBattle = true;
    }

    public void OnLoadSceneQuestBattle()
    {
        _isQuestBattle = true;
    }
}
