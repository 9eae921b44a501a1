/// <summary>
/// The ReqAttSpecial reply: the hero's specialization rows and the totals they add.
/// </summary>
public class S2C_ReqAttSpecial
{
	public int hero_uid;
	public HeroSpecializedAttInfo aspl_atk;
	public HeroSpecializedAttInfo aspl_def;
	public HeroSpecializedAttInfo aspl_hp;
	public int[] spelTableID;
}
