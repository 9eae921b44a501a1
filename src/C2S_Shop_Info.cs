/// <summary>
/// Asks for the shop's products (PacketType.Shop_Info). It has no fields.
/// </summary>
public class C2S_Shop_Info
{
}
