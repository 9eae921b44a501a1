/// <summary>
/// A whisper to another player (PacketType.Chat_Private_Send).
/// </summary>
public class C2S_Chat_Private_Send
{
    public string userID;
    public string msg;
}
