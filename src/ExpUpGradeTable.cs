/// <summary>
/// The enchant table (Resources/Table/ExpUpGradeTableData.json).
/// </summary>
public class ExpUpGradeTable
{
	public static ExpUpGradeTableData[] DataList { get { return Table<ExpUpGradeTableData>.DataList; } }

	public static ExpUpGradeTableData GetPropertyFromLevel(int level)
	{
		// Searches linearly for the first row whose Level equals level, and returns null when no
		// row matches.
		return System.Array.Find(DataList, row => row.Level == level);
	}
}
