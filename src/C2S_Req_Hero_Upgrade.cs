/// <summary>
/// Applies the hero's specialization amounts (PacketType.Req_Hero_Upgrade).
/// </summary>
public class C2S_Req_Hero_Upgrade
{
	public int type;
	public int hero_uid;
	public int[] att_amount;
}
