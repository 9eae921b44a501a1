/// <summary>
/// Feeds the guild quest boss Times of the item ItemUID (PacketType.Guild_Quest_Update_Boss).
/// </summary>
public class C2S_Guild_Quest_Update_Boss
{
    public int TableID;
    public int Times;
    public int ItemUID;
}
