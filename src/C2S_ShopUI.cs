/// <summary>
/// Asks for the shop (PacketType.Shop_Info). It has no fields.
/// </summary>
public class C2S_ShopUI
{

}
