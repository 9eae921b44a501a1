/// <summary>
/// A guild chat line (PacketType.Guild_Chat_Recv): the line as the sender sent it.
/// </summary>
public class S2C_Guild_Chat_Recv
{
    public S2C_Chat_Recv send;
}
