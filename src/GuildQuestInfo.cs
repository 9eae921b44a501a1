/// <summary>
/// The player's guild boss record (PacketType.Guild_Quest_Info): attacks and assists made today,
/// and the current boss; with it the current TranScript row, the room the player is in (-1 for
/// none) and the rooms.
/// </summary>
public class GuildQuestInfo
{
    public int AttackCount;
    public int AssistCount;
    public GuildBossInfo BossInfo = new GuildBossInfo();
    public int result;
    public int CurQuestIdx;
    public int RoomUID = -1;
    public GuildQuestRoomSlotInfo[] Rooms = new GuildQuestRoomSlotInfo[0];
}
