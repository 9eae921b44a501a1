/// <summary>
/// Saves the parties and the chosen one (PacketType.Hero_Team): team is the party index (0-2),
/// party the three member uids of each party.
/// </summary>
public class C2S_Hero_Team
{
	public int team;
	public int[][] party;
}
