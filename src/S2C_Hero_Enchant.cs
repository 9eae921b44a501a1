/// <summary>
/// The Hero_Enchant reply: errorCode 0 on success, and the hero as it is now.
/// </summary>
public class S2C_Hero_Enchant
{
	public int errorCode;
	public HeroInfo hero;
}
