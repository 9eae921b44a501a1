/// <summary>
/// The Hero_Mix reply: the hero the fusion made (uid 0 or less when it failed).
/// </summary>
public class S2C_Hero_Mix
{
	public HeroInfo hero;
}
