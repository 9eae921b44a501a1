/// <summary>
/// Draws count prizes (PacketType.shop_draw_reward), paying with tickets or, with bUseGem, gems.
/// </summary>
public class C2S_MagicTheAward
{
    public int count;
    public bool bUseGem;
}
