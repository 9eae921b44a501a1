/// <summary>
/// Asks for a nickname (PacketType.User_Nickname).
/// </summary>
public class C2S_MakeNickname
{
    public string nickname;
}
