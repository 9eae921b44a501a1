/// <summary>
/// The end of a trial battle (PacketType.Adv_Trial_End): result is a TrialClearResult; the trial,
/// the gold and exp won and the rewards.
/// </summary>
public class S2C_TrialEnd
{
    public int result;
    public int trialID;
    public int getGold;
    public int getExp;
    public WipeOutReward[] rewards = new WipeOutReward[0];
}
