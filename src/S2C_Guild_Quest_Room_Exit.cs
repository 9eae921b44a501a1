/// <summary>
/// The reply to C2S_Guild_Quest_Room_Exit: result 0 has left.
/// </summary>
public class S2C_Guild_Quest_Room_Exit
{
    public int result;
}
