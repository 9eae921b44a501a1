/// <summary>
/// The Hero_Team reply: the parties as saved.
/// </summary>
public class S2C_Hero_Team
{
	public int[][] party;
}
