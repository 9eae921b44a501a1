/// <summary>
/// A guild quest room: its number, the players in it and the userID of its owner.
/// </summary>
public class GuildQuestRoomSlotInfo
{
    public int RoomId;
    public GuildQuestRoomHeroInfo[] Roommates;
    public string RoomOwnerID;
}
