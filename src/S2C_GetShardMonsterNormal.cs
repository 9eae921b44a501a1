/// <summary>
/// The trade's reply: result is a GetShardResult; heroId the hero received.
/// </summary>
public class S2C_GetShardMonsterNormal
{
    public int result;
    public int heroId;
}
