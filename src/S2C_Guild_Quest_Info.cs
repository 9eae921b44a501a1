/// <summary>
/// The guild quest: the current TranScript row, the player's attacks and assists used, the room
/// the player is in (-1 for none), the boss and the rooms.
/// </summary>
public class S2C_Guild_Quest_Info
{
    public int result;
    public int CurQuestIdx;
    public int AttackCount;
    public int AssistCount;
    public int RoomUID;
    public GuildQuestBossInfo Boss;
    public GuildQuestRoomSlotInfo[] Rooms;
}
