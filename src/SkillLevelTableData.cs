/// <summary>
/// A row of the skill level table: the hero level a skill grade's upgrade needs, by the grade's
/// skill table id.
/// </summary>
public class SkillLevelTableData : TableInfo
{
	public int GradeLevelLimit;
}
