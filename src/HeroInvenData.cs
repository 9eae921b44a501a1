/// <summary>
/// The player's parties: the chosen one, and each party's hero uids.
/// </summary>
public class HeroInvenData
{
    public int selectPartyNumber;
    public int[][] party = new int[][] { new int[3], new int[3], new int[3] };
}
