/// <summary>
/// Quest categories numbered implicitly: Common 0, Elite 1, Unknow 2.
/// </summary>
public enum QuestType
{
    Common,
    Elite,
    Unknow,
}
