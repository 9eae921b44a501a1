/// <summary>
/// The login result's daily reward: this month and how many days the player has logged in.
/// </summary>
public class DailyRewardUIData
{
    public int month;
    public int login_count;
}
