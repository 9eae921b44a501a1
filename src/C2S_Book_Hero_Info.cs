/// <summary>
/// Asks for the picture book (PacketType.Book_Hero_Info). It has no fields.
/// </summary>
public class C2S_Book_Hero_Info
{

}
