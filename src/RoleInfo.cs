/// <summary>
/// A role report for the platform (PlatformContext.SetGameInfo), written as JSON.
/// </summary>
public class RoleInfo
{
    public string key;
    public string roleId;
    public string roleName;
    public int roleLevel;
    public int zoneId;
    public string zoneName;
    public int balance;
    public string partyName;
    public long roleCTime;
}
