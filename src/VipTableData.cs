/// <summary>
/// A row of the VIP table: a grade, its name and perks text, and the points (money paid) that open it;
/// the elite resets a day it allows and its adventure exp and gold bonuses (in ten-thousandths).
/// </summary>
public class VipTableData : TableInfo
{
    public int Grade;
    public string Name;
    public string ToolTip;
    public int OpenPoint;
    public int ElitePVEBuyCount;
    public int AddAdventureExpRate;
    public int AddAdventureGoldRate;
    public int ArenaRevivalTime;
    /// <summary>How many buildings may be built at once.</summary>
    public int QueueLimit;
}
