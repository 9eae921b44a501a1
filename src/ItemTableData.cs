/// <summary>
/// A row of the item table. IconID is the sprite in the atlas that Atlas (0 or 1) / AtlasType names;
/// OptionPoint holds the item's values (a hero fragment's hero id, a food's experience, ...).
/// </summary>
public class ItemTableData : TableInfo
{
    public string Name;
    public string IconID;
    public int Grade;
    public ItemTypeEnum ItemType;
    public int[] OptionPoint = new int[0];
    public int Atlas;
    public bool AtlasType;

    public string name { get { return Name; } }
}
