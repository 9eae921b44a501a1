/// <summary>
/// The castle's occupation: by whom, and since plunder_time.
/// </summary>
public class S2C_Town_PredatoryOccupation
{
    public bool occupy;
    public string nickname;
    public int plunder_time;
}
