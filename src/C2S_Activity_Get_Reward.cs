/// <summary>
/// Claims (or, for a VIP bag, buys) an activity's reward (PacketType.Activity_GetReward).
/// </summary>
public class C2S_Activity_Get_Reward
{
    public int activityID;
}
