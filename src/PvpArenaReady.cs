/// <summary>
/// The arena match being readied: is_start once it has started.
/// </summary>
public class PvpArenaReady
{
    public bool is_start;
}
