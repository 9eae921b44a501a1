/// <summary>
/// A row of the item table: its icon, in ItemAtlas (AtlasType false) or ItemAtlasPlus (true).
/// </summary>
public class ItemTableData : TableInfo
{
    public bool AtlasType;
    public string IconID;
}
