/// <summary>
/// The reply to C2S_guild_newwar_reward: result 0 is taken.
/// </summary>
public class S2C_guild_newwar_reward
{
    public int result;
}
