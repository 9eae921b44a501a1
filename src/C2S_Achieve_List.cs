/// <summary>
/// Asks for the achievements (PacketType.Achieve_List); type is the AchieveStorage.UpdateType asking.
/// </summary>
public class C2S_Achieve_List
{
    public int type;
}
