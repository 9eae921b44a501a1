/// <summary>
/// A hero in an arena battle: its arena uid, hero table id, awake level and hit points.
/// </summary>
public class PvpArenaHero
{
    public int uid;
    public int hero_table_id;
    public int awake_level;
    public float hp;
}
