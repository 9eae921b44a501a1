/// <summary>
/// Upgrades one of the hero's skills (PacketType.Hero_Skill_Upgrade).
/// </summary>
public class C2S_Hero_Skill_Upgrade
{
	public int hero_uid;
	public int skill_table_id;
}
