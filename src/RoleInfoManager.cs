using System.Collections.Generic;

/// <summary>
/// The chosen server and the player's role on each server.
/// </summary>
public class RoleInfoManager
{
    static RoleInfoManager _instance;

    public static RoleInfoManager Instance()
    {
        if (_instance == null)
            _instance = new RoleInfoManager();
        return _instance;
    }

    public ServerItemInfo serverinfo;

    /// <summary>The role on the chosen server.</summary>
    public ServerRoleInfo localServer = new ServerRoleInfo();

    Dictionary<int, ServerRoleInfo> _roles = new Dictionary<int, ServerRoleInfo>();

    /// <summary>Keeps the role as the chosen server's role.</summary>
    public void RefreshRoleInfo(ServerRoleInfo role)
    {
        _roles[serverinfo.serverID] = role;
    }
}
