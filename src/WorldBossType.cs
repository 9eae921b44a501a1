/// <summary>
/// World boss categories, implicitly Common 0, Elite 1, Unknow 2, numbered the same as QuestType.
/// </summary>
public enum WorldBossType
{
    Common,
    Elite,
    Unknow,
}
