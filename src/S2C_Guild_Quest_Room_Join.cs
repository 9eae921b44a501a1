/// <summary>
/// The reply to C2S_Guild_Quest_Room_Join: result 0 has joined.
/// </summary>
public class S2C_Guild_Quest_Room_Join
{
    public int result;
}
