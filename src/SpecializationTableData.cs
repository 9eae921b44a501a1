/// <summary>
/// A row of the specialization table. A row per grade of each kind (attack, defence, life) gives
/// its amount and item cost; a row whose ID is a specialization level gives the hero level
/// (OpenLv) that level opens at.
/// </summary>
public class SpecializationTableData : TableInfo
{
	public int OpenLv;
	public string IconNO;
	public int SpeGrade;
	public int AttAmount1;
	public int UseItemN;
}
