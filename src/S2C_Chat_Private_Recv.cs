/// <summary>
/// A whisper to this player (PacketType.Chat_Private_Recv).
/// </summary>
public class S2C_Chat_Private_Recv
{
    public string userID;
    public string nickname;
    public int vip;
    public string msg;
}
