/// <summary>
/// The prize-draw table, found by the row's ID (the id the shop packets carry).
/// </summary>
public class MoveStoreTable
{
    public static MoveStoreTableData GetMoveStoreTableData(int id)
    {
        return Table<MoveStoreTableData>.GetProperty(id);
    }
}
