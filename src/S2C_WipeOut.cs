/// <summary>
/// The sweep reply: result 0 is success, 1-4 a shortfall (keys, tickets, stars, runs). The rewards,
/// the ticket's new count, the exp and gold won and their VIP bonuses, and the shards dropped.
/// </summary>
public class S2C_WipeOut
{
    public int result;
    public WipeOutReward[] wipeOutReward = new WipeOutReward[0];
    public ItemInfo wipeOutTicketCount;
    public int addAccountExp;
    public int getExp;
    public int getGold;
    public int vip_bonus_exp;
    public int vip_bonus_gold;
    public int shardDropCount;
}
