/// <summary>
/// A row of an activity that the server sends rather than the table holds: its id, its rewards
/// (items with their counts, heroes) and the amount it asks for.
/// </summary>
public class ActivityInfoSlot
{
    public int ID;
    public int[] ItemIDs = new int[0];
    public int[] ItemCount = new int[0];
    public int[] HeroIDs = new int[0];
    public int ConditionValue1;
}
