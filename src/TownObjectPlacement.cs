/// <summary>
/// A building's place.
/// </summary>
public class TownObjectPlacement
{
    public int uid;
    public int place_index;
}
