/// <summary>
/// Buys back an elite quest's runs with gems (PacketType.Adv_ResetWipeOut).
/// </summary>
public class C2S_ResetWipeOut
{
    public int questID;
}
