/// <summary>
/// A guild member online: IsInvite once invited, and what the invite list shows of them.
/// </summary>
public class GuildInviteMember
{
    public bool IsInvite;
    public string UserUID;
    public int Vip;
    public string nickname;
    public int FightNum;
    public int HeroID;
}
