namespace PROTOCOL.GAME
{
    /// <summary>
    /// Asks for the player's items (PacketType.Item_Inven). It has no fields.
    /// </summary>
    public class C2S_Item_Inven
    {
    }
}
