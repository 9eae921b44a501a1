/// <summary>
/// Holds one quest constant, kMaxDropMonster, equal to 8; read it through an int cast.
/// </summary>
public enum QuestEnum
{
    kMaxDropMonster  = 8,
};
