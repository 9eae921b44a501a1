/// <summary>
/// The reply to C2S_Guild_ApplyOrCancel: result 0 is done.
/// </summary>
public class S2C_Guild_ApplyOrCancel
{
    public int result;
}
