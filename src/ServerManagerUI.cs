using UnityEngine;

/// <summary>
/// The server list. ServerItemInfo is the chosen server: the recommended one, else the first.
/// </summary>
public class ServerManagerUI : MonoBehaviour
{
    public static ServerManagerUI instance;

    public GameObject uiroot;

    public ServerItemInfo ServerItemInfo;

    void Awake()
    {
        instance = this;
    }

    public void SetServerList(ServerItemInfo[] servers)
    {
        ServerItemInfo = null;
        foreach (ServerItemInfo server in servers)
        {
            if (server.type == ServerItemInfoType.recomm)
            {
                ServerItemInfo = server;
                break;
            }
        }
        if (ServerItemInfo == null && servers.Length > 0)
        {
            ServerItemInfo = servers[0];
        }
    }
}
