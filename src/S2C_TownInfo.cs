/// <summary>
/// The town: its buildings, occupation and shield.
/// </summary>
public class S2C_TownInfo
{
    public TownObjectInfo[] town_objects;
    public bool occupy;
    public string nickname;
    public int protective_time_seconds;
    public int plunder_time;
    public int Fightingcapacity;
}
