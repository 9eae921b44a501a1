/// <summary>
/// A row of the item table: its name, icon (IconID in the second atlas when AtlasType), kind,
/// options and grade.
/// </summary>
public class ItemTableData : TableInfo
{
    public string Name;
    public string IconID;
    public bool AtlasType;
    public ItemTypeEnum ItemType;
    public int[] OptionPoint;
    public int Grade;
}
