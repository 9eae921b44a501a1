/// <summary>
/// The inherit table (Resources/Table/HeroInheritTableData.json).
/// </summary>
public class HeroInheritTable
{
	public static HeroInheritTableData GetPropertyFromGrade(int grade)
	{
		return System.Array.Find(Table<HeroInheritTableData>.DataList, row => row.Grade == grade);
	}
}
