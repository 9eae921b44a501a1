/// <summary>
/// The Book_Hero_Info reply: per HeroCollectionTable row (in table order) the count of heroes got
/// followed by their ids, and the heroes whose level-30 bonus has been given.
/// </summary>
public class S2C_Book_Hero_Info
{
    public int[][] get_hero_ids = new int[0][];
    public int[] get_bonus_hero_ids = new int[0];
}
