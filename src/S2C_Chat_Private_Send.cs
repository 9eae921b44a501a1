/// <summary>
/// The answer to a whisper (PacketType.Chat_Private_Send): a PrivateChatResult.
/// </summary>
public class S2C_Chat_Private_Send
{
    public int result;
}
