/// <summary>
/// One reward of a sweep: the item (or hero) id, how many, and its kind ("item", "hero", ...).
/// </summary>
public class WipeOutReward
{
    public int itemCount;
    public int itemID;
    public string itemType;
}
