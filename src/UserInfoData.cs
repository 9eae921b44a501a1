/// <summary>
/// The player's account data.
/// </summary>
public class UserInfoData
{
    public int gold;
    public int gem;
    public AccountInfo accountInfo = new AccountInfo();
}
