/// <summary>
/// The room owner begins the battle of the guild quest room RoomId (PacketType.Guild_Quest_Start).
/// </summary>
public class C2S_Guild_Quest_Start
{
    public int RoomId;
}
