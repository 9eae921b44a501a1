/// <summary>
/// A row of the daily-login calendar table: the reward of day LoginCount of month Monthly, used
/// when UseData is 1. The reward is an item (ItemID) or a hero (HeroID), shown with Main_IconID.
/// </summary>
public class DailyRewardTableData : TableInfo
{
    public int Monthly;
    public int UseData;
    public int LoginCount;
    public string Name;
    public int ItemCount;
    public int ItemID;
    public int HeroID;
    public string Main_IconID;
}
