/// <summary>
/// A row of the inherit table, by hero grade: the item (Item_ID x ItemNumber), gold (Quantity1)
/// and gems (Quantity2) an inherit costs.
/// </summary>
public class HeroInheritTableData : TableInfo
{
	public int Grade;
	public int Item_ID;
	public int ItemNumber;
	public int Quantity1;
	public int Quantity2;
}
