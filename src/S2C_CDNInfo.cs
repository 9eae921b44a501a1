/// <summary>
/// The info server's reply to C2S_CDNInfo: the client login info and the game servers to choose from.
/// </summary>
public class S2C_CDNInfo
{
    public ClientLoginInfo info;
    public ServerItemInfo[] servers;
}
