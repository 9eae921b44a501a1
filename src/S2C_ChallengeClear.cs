/// <summary>
/// The end of a challenge battle (PacketType.Challenge_Clear): result 0 is a success; the
/// challenge, the score (integral), the exp won and its VIP bonus.
/// </summary>
public class S2C_ChallengeClear
{
    public int result;
    public int challengeID;
    public int integral;
    public int getExp;
    public int vip_add_exp;
}
