/// <summary>
/// A quest that the player has.
/// </summary>
public class QuestInfo
{
    public int id;
}
