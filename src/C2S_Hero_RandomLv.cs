/// <summary>
/// Rolls a random level for the hero (PacketType.Hero_RandomLv).
/// </summary>
public class C2S_Hero_RandomLv
{
	public int uid;
}
