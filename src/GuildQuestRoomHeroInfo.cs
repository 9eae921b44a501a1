/// <summary>
/// A player in a guild quest room: their name and the hero they bring.
/// </summary>
public class GuildQuestRoomHeroInfo
{
    public string UserName;
    public int HeroTableID;
}
