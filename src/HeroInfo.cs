/// <summary>
/// One hero the player owns.
/// </summary>
public class HeroInfo
{
    public int uid;
    public int hero_table_id;
}
