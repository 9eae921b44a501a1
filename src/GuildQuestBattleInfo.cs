using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild quest as the server last told it: the current quest, the rooms and the player's room
/// (-1 for none), and the players invited to battle.
/// </summary>
public class GuildQuestBattleInfo : MonoBehaviour
{
    public static GuildQuestBattleInfo Instance;

    public GuildQuestInfo Guild_Quest_Info = new GuildQuestInfo();
    public int RoomUID = -1;
    public int CurQuestIdx;
    public List<GuildQuestRoomSlotInfo> Rooms = new List<GuildQuestRoomSlotInfo>();
    public List<GuildQuestUserInfo> InviteUsers = new List<GuildQuestUserInfo>();

    public GuildBossInfo GetCurBossInfo
    {
        get
        {
            return Guild_Quest_Info.BossInfo;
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
        GuildQuestInfo msg = packet.GetBsonPacket<GuildQuestInfo>();
        if (msg.result != 0)
        {
            Debug.LogError("guild quest info error : " + msg.result);
            return;
        }
        Guild_Quest_Info = msg;
        RoomUID = msg.RoomUID;
        CurQuestIdx = msg.CurQuestIdx;
        Rooms = new List<GuildQuestRoomSlotInfo>(msg.Rooms);
        HeroUIStateGuildQuest.Instance.Show();
    }

    public void AddInviteUser(GuildQuestUserInfo info)
    {
        InviteUsers.Add(info);
    }
}
