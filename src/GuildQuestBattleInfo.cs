using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild quest as the server last told it: the current quest, the rooms and the player's room
/// (-1 for none), and the players invited to battle; the replies to joining, leaving and beginning a room.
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
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_Room_Join, Recv_Guild_Quest_Room_Join);
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_Room_Exit, Recv_Guild_Quest_Room_Exit);
        PacketManager.Instance.AddPacket(PacketType.Guild_Quest_Start, Recv_Guild_Quest_Start);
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

    /// <summary>Joined a room (GuildQuestRoomSlotUI): the rooms are asked for again.</summary>
    void Recv_Guild_Quest_Room_Join(CPacket packet)
    {
        S2C_Guild_Quest_Room_Join msg = packet.GetBsonPacket<S2C_Guild_Quest_Room_Join>();
        if (msg.result != 0)
        {
            Debug.LogError("guild quest room join error : " + msg.result);
            return;
        }
        Send_Guild_Quest_Info();
    }

    /// <summary>Left the room: the rooms are asked for again.</summary>
    void Recv_Guild_Quest_Room_Exit(CPacket packet)
    {
        S2C_Guild_Quest_Room_Exit msg = packet.GetBsonPacket<S2C_Guild_Quest_Room_Exit>();
        if (msg.result != 0)
        {
            Debug.LogError("guild quest room exit error : " + msg.result);
            return;
        }
        Send_Guild_Quest_Info();
    }

    /// <summary>The room's battle begins: its scene loads, and GuildQuestBattleManager takes over.</summary>
    void Recv_Guild_Quest_Start(CPacket packet)
    {
        S2C_Guild_Quest_Start msg = packet.GetBsonPacket<S2C_Guild_Quest_Start>();
        if (msg.result != 0)
        {
            Debug.LogError("guild quest start error : " + msg.result);
            return;
        }
        LoadingUI.Instance.LoadSecene(LoadingUI.kGUILD_QUEST_SCENE, LoadingUI.LoadingUIState.kGuildQuest);
    }

    public void AddInviteUser(GuildQuestUserInfo info)
    {
        InviteUsers.Add(info);
    }
}
