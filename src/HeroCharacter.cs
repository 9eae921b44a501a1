/// <summary>
/// A hero in battle: its arena id, hit points, HeroTable row and the hero it is.
/// </summary>
public class HeroCharacter : Character
{
    public int PvpArenaUID;
    public float _hp;
    public HeroTableData Data;
    public HeroInfo _heroInfo;
}
