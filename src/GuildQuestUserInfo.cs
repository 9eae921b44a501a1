/// <summary>
/// A player of a guild quest battle: their number, the hero they play, where they start and their heroes.
/// </summary>
public class GuildQuestUserInfo
{
    public int QuestUserID;
    public int play_hero_index;
    public int start_zone_index;
    public HeroInfo[] hero;
}
