/// <summary>
/// Asks for the daily town battles (PacketType.Town_Daily_Battle_List). It has no fields.
/// </summary>
public class C2S_Town_Daily_Battle_List
{

}
