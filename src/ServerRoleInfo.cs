/// <summary>
/// The player's role on one server.
/// </summary>
public class ServerRoleInfo
{
    public string nickname;
    public int leve;
}
