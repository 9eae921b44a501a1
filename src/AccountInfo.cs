/// <summary>
/// The account's level and experience (UserInfoData.accountInfo).
/// </summary>
public class AccountInfo
{
    public int level = 1;
    public int exp;
    public int nextLevelExp;
}
