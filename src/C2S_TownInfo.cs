/// <summary>
/// Asks for the town (PacketType.Town_Info). It has no fields.
/// </summary>
public class C2S_TownInfo
{

}
