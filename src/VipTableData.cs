/// <summary>
/// A row of the VIP table: the elite resets a day and the adventure exp and gold bonuses (in
/// ten-thousandths).
/// </summary>
public class VipTableData : TableInfo
{
    public int Grade;
    public int ElitePVEBuyCount;
    public int AddAdventureExpRate;
    public int AddAdventureGoldRate;
}
