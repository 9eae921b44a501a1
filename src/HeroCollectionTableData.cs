/// <summary>
/// A row of the hero collection table: an area of the picture book, its heroes (_CharacterID, at
/// most MaxCount) and the hero each of them evolves into (_EvolutionID, 0 for none).
/// </summary>
public class HeroCollectionTableData : TableInfo
{
    public string Name;
    public int MaxCount;
    public int[] _CharacterID = new int[0];
    public int[] _EvolutionID = new int[0];
}
