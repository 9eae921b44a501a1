/// <summary>
/// Whether the player may join the battle: result 0 when yes.
/// </summary>
public class S2C_Check_Battle
{
    public int result;
}
