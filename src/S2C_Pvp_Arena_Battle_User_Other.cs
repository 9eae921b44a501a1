/// <summary>
/// A pushed Pvp_Arena_Battle_User_Other: an opponent and his heroes.
/// </summary>
public class S2C_Pvp_Arena_Battle_User_Other
{
    public int player_uid;
    public string nickname;
    public PvpArenaHero[] heroes = new PvpArenaHero[0];
}
