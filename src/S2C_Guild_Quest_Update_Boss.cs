/// <summary>
/// The reply to C2S_Guild_Quest_Update_Boss: result 0 is fed.
/// </summary>
public class S2C_Guild_Quest_Update_Boss
{
    public int result;
}
