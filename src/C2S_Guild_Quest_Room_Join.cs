/// <summary>
/// Joins the guild quest room RoomId (PacketType.Guild_Quest_Room_Join).
/// </summary>
public class C2S_Guild_Quest_Room_Join
{
    public int RoomId;
}
