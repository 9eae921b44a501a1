/// <summary>
/// The skill level table (Resources/Table/SkillLevelTableData.json).
/// </summary>
public class SkillLevelTable
{
	public static SkillLevelTableData GetProperty(int id)
	{
		return Table<SkillLevelTableData>.GetProperty(id);
	}
}
