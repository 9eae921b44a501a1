/// <summary>
/// The Activity_GetReward reply; result 0 means the reward was given.
/// </summary>
public class S2C_Activity_Get_Reward
{
    public int result;
}
