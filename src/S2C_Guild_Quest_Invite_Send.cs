/// <summary>
/// The reply to C2S_Guild_Quest_Invite_Send: result 0, with the invited players.
/// </summary>
public class S2C_Guild_Quest_Invite_Send
{
    public int result;
    public GuildQuestUserInfo[] OtherInfos;
}
