/// <summary>
/// The Hero_Inven reply: the player's heroes, the parties (three uids each) and the chosen one,
/// and the master heroes' table ids.
/// </summary>
public class HeroInvenData
{
    public HeroInfo[] hero = new HeroInfo[0];
    public int[][] party = new int[0][];
    public int selectPartyNumber;
    public int[] hero_master_ids = new int[0];
}
