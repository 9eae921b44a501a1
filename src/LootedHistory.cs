/// <summary>
/// A plunder: by whom, and the gold taken.
/// </summary>
public class LootedHistory
{
    public string nickname;
    public int gold;
}
