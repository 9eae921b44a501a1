/// <summary>
/// The reply to shop_draw_info (the prizes left) and to shop_draw_reward (the prizes drawn).
/// A draw's result 1 is too few tickets, 2 is drawn out; any other result is success.
/// </summary>
public class S2C_MagicDragonShop
{
    public int result;
    public MagicDragonShop[] items;
}
