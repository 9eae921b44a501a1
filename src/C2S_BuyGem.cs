namespace PROTOCOL.GAME
{
    /// <summary>
    /// Asks the server for the gems of a purchase that the platform has paid (PacketType.Shop_buyGem).
    /// It has no fields.
    /// </summary>
    public class C2S_BuyGem
    {
    }
}
