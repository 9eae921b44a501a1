/// <summary>
/// A row of the store table: a product, with the id that the platform sells it under.
/// </summary>
public class StoreTableData : TableInfo
{
    public string ProductID;
    public int OpenTypeNote;
}
