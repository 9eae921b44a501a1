/// <summary>
/// Sends the hero specialization requests.
/// </summary>
public class ILRPacketHeroMorale
{
	public static readonly ILRPacketHeroMorale Instance = new ILRPacketHeroMorale();

	/// <summary>Sends Req_Hero_Upgrade: the kind of upgrade, the hero and its amounts.</summary>
	public void Send_C2S_Req_Hero_Upgrade(int type, HeroInfo hero, int[] att_amount, S2C_ReqAttSpecial reply)
	{
		CPacket packet = new CPacket();
		C2S_Req_Hero_Upgrade payload = new C2S_Req_Hero_Upgrade();
		payload.type = type;
		payload.hero_uid = hero.uid;
		payload.att_amount = att_amount;
		packet.AddBsonPacket(payload, PacketType.Req_Hero_Upgrade);
		ClientSocket.Instance.SendPacket(packet);
	}
}
