/// <summary>
/// Asks for the knight duels (PacketType.knight_info). It has no fields.
/// </summary>
public class C2S_KnightDuel_Info
{

}
