/// <summary>
/// Resets the hero's skills for gems (PacketType.Hero_Skill_Reset).
/// </summary>
public class C2S_Hero_Skill_Reset
{
	public int hero_uid;
}
