/// <summary>
/// Takes the guild war reward (PacketType.guild_newwar_reward). It has no fields.
/// </summary>
public class C2S_guild_newwar_reward
{
}
