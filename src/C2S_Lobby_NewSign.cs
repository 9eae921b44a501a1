/// <summary>
/// Asks which lobby badges are lit (PacketType.Lobby_NewSign), since update_time.
/// </summary>
public class C2S_Lobby_NewSign
{
    public long update_time;
}
