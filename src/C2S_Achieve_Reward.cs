/// <summary>
/// Claims an achievement's reward (PacketType.Achieve_Reward).
/// </summary>
public class C2S_Achieve_Reward
{
    public int id;
}
