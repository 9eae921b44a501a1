/// <summary>
/// The reply to C2S_MakeNickname: result is a MakeNicknameResult; creattime is the role's creation time.
/// </summary>
public class S2C_MakeNickname
{
    public int result;
    public string nickname;
    public long creattime;
}
