/// <summary>
/// The mines battle's packets.
/// </summary>
public class BattleResReady
{
    /// <summary>Pushed when another player attacks a mine (PacketType.mines_battle_notify).</summary>
    public class S2C_Mine_BeAttack
    {
        public string player;
    }
}
