/// <summary>
/// The reply to a pre-login: result 0 is success, and then the account id and key to log in with.
/// </summary>
public class S2C_PreLogin
{
    public int result;
    public string accountId;
    public string key;
}
