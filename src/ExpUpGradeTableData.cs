/// <summary>
/// A row of the enchant table, one per enchant level (row i is level i): the item and gold the
/// next enchant needs, the exp a level needs and a material gives, the gems a material slot
/// costs, and the totals spent up to this level.
/// </summary>
public class ExpUpGradeTableData : TableInfo
{
	public int Level;
	public int NeedItemID;
	public int NeedItemNum;
	public int NeedGold;
	public int NeedExp;
	public int ProvideExp;
	public int NeedJewel;
	public int TotalGold;
	public int TotalWhite;
	public int TotalGrag;
	public int TotalGreen;
	public int TotalViolet;
	public int TotalOrange;
	public int TotalRed;
	public int TotalBlack;
}
