/// <summary>
/// The end of an adventure battle (PacketType.Adv_Clear): advClearResult 0 is a win; the stars
/// earned, the gold and exp won, their VIP and event bonuses, and the rewards.
/// </summary>
public class S2C_AdvClear
{
    public int advClearResult;
    public int starRating;
    public int getGold;
    public int getExp;
    public int vip_bonus_exp;
    public int vip_bonus_gold;
    public int event_bonus_gold;
    public WipeOutReward[] rewards = new WipeOutReward[0];
}
