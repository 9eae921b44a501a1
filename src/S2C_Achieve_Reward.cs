/// <summary>
/// The Achieve_Reward reply: 0 when the achievement's reward was given.
/// </summary>
public class S2C_Achieve_Reward
{
    public int result;
    public int id;
}
