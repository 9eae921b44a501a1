/// <summary>
/// The result of a Hero_Skill_Upgrade request.
/// </summary>
public enum HeroSkillUpgradeResult
{
	kSuccess = 0,
	kNotEnoughHeart,
	kMaxGrade,
}
