/// <summary>
/// The player the whisper panel talks to.
/// </summary>
public class PrivateChatUserInfo
{
    public string userID;
    public string nickname;
    public int vip;
}
