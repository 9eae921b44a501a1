using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild quest as the server last told it: the current quest, the rooms and the player's room
/// (-1 for none), and the players invited to battle.
/// </summary>
public class GuildQuestBattleInfo : MonoBehaviour
{
    public static GuildQuestBattleInfo Instance;

    public S2C_Guild_Quest_Info Guild_Quest_Info = new S2C_Guild_Quest_Info();
    public int RoomUID = -1;
    public int CurQuestIdx;
    public List<GuildQuestRoomSlotInfo> Rooms = new List<GuildQuestRoomSlotInfo>();
    public List<GuildQuestUserInfo> InviteUsers = new List<GuildQuestUserInfo>();

    public GuildQuestBossInfo GetCurBossInfo
    {
        get
        {
            return Guild_Quest_Info.Boss;
        }
    }

    void Awake()
    {
        Instance = this;
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_Info, Recv_Guild_Quest_Info);
    }

    public void Send_Guild_Quest_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Guild_Quest_Info(), PacketType.Guild_Quest_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void Recv_Guild_Quest_Info(CPacket packet)
    {
        S2C_Guild_Quest_Info msg = packet.GetBsonPacket<S2C_Guild_Quest_Info>();
        if (msg.result != 0)
        {
            Debug.LogError("guild quest info error : " + msg.result);
            return;
        }
        Guild_Quest_Info = msg;
        RoomUID = msg.RoomUID;
        CurQuestIdx = msg.CurQuestIdx;
        Rooms = new List<GuildQuestRoomSlotInfo>(msg.Rooms ?? new GuildQuestRoomSlotInfo[0]);
        HeroUIStateGuildQuest.Instance.Show();
    }

    public void AddInviteUser(GuildQuestUserInfo info)
    {
        InviteUsers.Add(info);
    }
}
