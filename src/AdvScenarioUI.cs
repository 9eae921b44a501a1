using UnityEngine;

/// <summary>
/// The adventure's story scenes; one plays when its condition is met.
/// </summary>
public class AdvScenarioUI : MonoBehaviour
{
    public static AdvScenarioUI Instance;

    public AdvScenarioConditionType _condition;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void PlayStart(AdvScenarioConditionType condition)
    {
        _condition = condition;
        gameObject.SetActive(true);
    }
}
