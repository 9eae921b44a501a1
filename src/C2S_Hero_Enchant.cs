/// <summary>
/// Enchants the hero by one level (PacketType.Hero_Enchant).
/// </summary>
public class C2S_Hero_Enchant
{
	public int uid;
}
