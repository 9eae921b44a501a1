/// <summary>
/// Pushed when another player plunders the town (PacketType.town_capture_notify).
/// </summary>
public class S2C_Town_BeAttack
{
    public string player;
}
