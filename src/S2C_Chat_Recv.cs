/// <summary>
/// A chat line from the server (PacketType.Chat_Recv). announceType 0 is a player's line; another
/// value is a ChattingUI.ChatType announcement about tableID (a hero or item) got at location.
/// A line with no userID is a notice (or, with a nickname, a name-only line); vipTip marks a VIP tip.
/// </summary>
public class S2C_Chat_Recv
{
    public string userID;
    public string nickname;
    public int vip;
    public int pvpGradeID;
    public string msg;
    public bool vipTip;
    public int announceType;
    public int tableID;
    public string location;
    public int awakeLevel;
    public int specializeID;
    public int quality;
}
