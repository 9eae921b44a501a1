/// <summary>
/// A row of the prize-draw table: Count of item ItemID, ranked by EquipClass when shown.
/// </summary>
public class MoveStoreTableData : TableInfo
{
    public int ItemID;
    public int Count;
    public int EquipClass;
}
