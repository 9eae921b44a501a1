/// <summary>
/// A pushed Pvp_Arena_Battle_Ready: the arena room is made; is_start when the match has begun, and
/// the player's own hero.
/// </summary>
public class S2C_Pvp_Arena_Battle_Ready
{
    public bool is_start;
    public PvpArenaHero hero;
}
