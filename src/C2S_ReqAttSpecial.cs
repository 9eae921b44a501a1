/// <summary>
/// Asks for the hero's specialization (PacketType.ReqAttSpecial); type is the row to raise
/// (0 attack, 1 defence, 2 life), or -1 to only read it.
/// </summary>
public class C2S_ReqAttSpecial
{
	public int hero_uid;
	public int type;
}
