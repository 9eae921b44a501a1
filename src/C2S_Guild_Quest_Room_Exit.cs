/// <summary>
/// Leaves the guild quest room RoomId (PacketType.Guild_Quest_Room_Exit).
/// </summary>
public class C2S_Guild_Quest_Room_Exit
{
    public int RoomId;
}
