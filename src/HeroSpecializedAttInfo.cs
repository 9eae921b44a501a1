/// <summary>
/// What one specialization row adds to the hero's stat.
/// </summary>
public class HeroSpecializedAttInfo
{
	public int nAdd;
}
