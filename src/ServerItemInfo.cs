/// <summary>
/// One game server of the server list.
/// </summary>
public class ServerItemInfo
{
    public int serverID;
    public string name;
    public string ipaddres;
    public int port;
    public ServerItemInfoType type;
}
