/// <summary>
/// One message of S2C_InGameNotice.
/// </summary>
public class NoticeMessage
{
    public string msg;
}
