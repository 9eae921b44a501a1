/// <summary>
/// A row of the skill table: one grade of a skill. BaseID is the skill as the hero table names
/// it; the upgrade to the next grade costs UseHeart_1 friendship points.
/// </summary>
public class SkillTableData : TableInfo
{
	public int BaseID;
	public int Grade;
	public string Name;
	public string IconNO;
	public string ToolTip;
	public string UPText_1;
	public int UseHeart_1;
}
