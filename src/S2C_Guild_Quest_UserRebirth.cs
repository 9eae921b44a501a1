/// <summary>
/// The reply to C2S_Guild_Quest_UserRebirth: result 0 is revived.
/// </summary>
public class S2C_Guild_Quest_UserRebirth
{
    public int result;
}
