/// <summary>
/// The Hero_Skill_Upgrade reply: a HeroSkillUpgradeResult, and the skill's new grade.
/// </summary>
public class S2C_Hero_Skill_Upgrade
{
	public int result;
	public int skill_table_id;
	public int skill_grade;
}
