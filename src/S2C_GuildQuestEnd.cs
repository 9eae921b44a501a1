/// <summary>
/// The end of a guild boss battle (PacketType.Guild_Quest_End): the gold and exp won.
/// </summary>
public class S2C_GuildQuestEnd
{
    public int result;
    public int getGold;
    public int getExp;
}
