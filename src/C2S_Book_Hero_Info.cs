/// <summary>
/// Asks for the heroes the player has collected (PacketType.Book_Hero_Info). It has no fields.
/// </summary>
public class C2S_Book_Hero_Info
{
}
