/// <summary>
/// The player's guild and its members; SociatyInfo keeps it as GuildInfo. IsNewwarReward says the
/// guild war reward waits to be taken.
/// </summary>
public class S2C_Guild_Info
{
    public int result;
    public GuildMessage Guild;
    public GuildMemberMessage[] GuildMembers;
    public bool IsGetPVPReward;
    public bool IsNewwarReward;
}
