/// <summary>
/// Asks for the prizes left in the draw (PacketType.shop_draw_info). It has no fields.
/// </summary>
public class C2S_MagicDragonShop
{
}
