/// <summary>
/// The login to the chosen game server (PacketType.Login) with what the pre-login gave.
/// </summary>
public class C2S_Login
{
    public string accountId;
    public string key;
    public int serverID;
}
