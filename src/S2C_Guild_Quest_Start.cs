/// <summary>
/// The reply to C2S_Guild_Quest_Start: result 0 begins the battle.
/// </summary>
public class S2C_Guild_Quest_Start
{
    public int result;
}
