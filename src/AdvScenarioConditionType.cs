/// <summary>
/// When an adventure scenario plays.
/// </summary>
public enum AdvScenarioConditionType
{
    kAdventureClear,
}
