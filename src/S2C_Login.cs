/// <summary>
/// The login result, kept in ClientSocket._loginResult. An empty nickname means a new player.
/// </summary>
public class S2C_Login
{
    public string nickname;
    public string userID;
    public int rmb;
    public int vip;
    public int tutorial;
    public string guildID = "-1";
    public DailyRewardUIData dailyReward;
    public bool reward;
}
