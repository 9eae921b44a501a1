/// <summary>
/// Pushed when another player attacks the knights (PacketType.knight_battle_notify).
/// </summary>
public class S2C_Pvp_BeAttack
{
    public string player;
}
