/// <summary>
/// Asks for the town battles (PacketType.Town_Battle_Info). It has no fields.
/// </summary>
public class C2S_Town_Battle_Info
{

}
