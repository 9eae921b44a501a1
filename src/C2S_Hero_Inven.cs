namespace PROTOCOL.GAME
{
    /// <summary>
    /// Asks for the player's heroes (PacketType.Hero_Inven). It has no fields.
    /// </summary>
    public class C2S_Hero_Inven
    {
    }
}
