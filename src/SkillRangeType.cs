/// <summary>
/// Skill range anchor: kTarget is explicitly 0 and kOwner follows as 1.
/// </summary>
public enum SkillRangeType
{
	kTarget = 0,
	kOwner,
};
