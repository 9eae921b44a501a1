/// <summary>
/// The Hero_RandomLv reply: the hero's level before and after the roll.
/// </summary>
public class S2C_Hero_RandomLv
{
	public int levelBefore;
	public int level;
}
