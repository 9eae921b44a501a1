/// <summary>
/// A notice pushed by the server (PacketType.InGameNotice): its messages, rolled in turn.
/// </summary>
public class S2C_InGameNotice
{
    public NoticeMessage[] msgNotice = new NoticeMessage[0];
}
