using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's achievements as the server last listed them; it asks for the list, claims rewards
/// and keeps pushed counts, and has the achievement screen show them.
/// </summary>
public class AchieveStorage : MonoBehaviour
{
    public static AchieveStorage Instance;

    public enum UpdateType
    {
        kButton,
        kNewSign,
    }

    public long UpdateTime;
    public UpdateType _requestType;
    public List<AchieveInfo> _achieveList = new List<AchieveInfo>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Achieve_List, new EventHandler(Recv_S2C_Achieve_List));
        PacketManager.Instance.AddPacket(PacketType.Achieve_Reward, new EventHandler(Recv_S2C_Achieve_Reward));
        PacketManager.Instance.AddPacket(PacketType.Achieve_Notice, new EventHandler(Recv_S2C_Achieve_Notice));
    }

    public AchieveInfo GetAchieveInfo(int id)
    {
        return _achieveList.Find(info => info.id == id);
    }

    /// <summary>1 when a reward can be claimed, else 0.</summary>
    public int CheckNewSign()
    {
        foreach (AchieveInfo info in _achieveList)
            if (info.reward && info.Data != null && info.Data.ConditionCount <= info.count)
                return 1;
        return 0;
    }

    public void Send_C2S_Achieve_List(UpdateType type)
    {
        _requestType = type;
        C2S_Achieve_List send = new C2S_Achieve_List();
        send.type = (int)type;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(send, PacketType.Achieve_List);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>The list: kept; asked by the button, it shows on the achievement screen.</summary>
    public void Recv_S2C_Achieve_List(CPacket packet)
    {
        S2C_Achieve_List recv = packet.GetBsonPacket<S2C_Achieve_List>();
        UpdateTime = recv.update_time;
        _achieveList = new List<AchieveInfo>(recv.achieves);
        if (_requestType == UpdateType.kButton && AchievementUI.Instance != null)
            AchievementUI.Instance.Show(AchievementUI.StageTypeEnum.kList);
    }

    public void Send_C2S_Achieve_Reward(int id)
    {
        C2S_Achieve_Reward send = new C2S_Achieve_Reward();
        send.id = id;
        CPacket packet = new CPacket();
        packet.AddBsonPacket(send, PacketType.Achieve_Reward);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    /// <summary>A reward given: the achievement is done and its row shows so.</summary>
    public void Recv_S2C_Achieve_Reward(CPacket packet)
    {
        S2C_Achieve_Reward recv = packet.GetBsonPacket<S2C_Achieve_Reward>();
        AchieveInfo info = GetAchieveInfo(recv.id);
        if (recv.result == 0 && info != null)
        {
            info.reward = false;
            if (AchievementUI.Instance != null)
                AchievementUI.Instance.SetupSlot(info);
        }
    }

    /// <summary>A new count: kept, and its row's bar moves.</summary>
    public void Recv_S2C_Achieve_Notice(CPacket packet)
    {
        S2C_Achieve_Notice recv = packet.GetBsonPacket<S2C_Achieve_Notice>();
        AchieveInfo info = GetAchieveInfo(recv.id);
        if (info != null)
        {
            info.count = recv.count;
            if (AchievementUI.Instance != null)
                AchievementUI.Instance.UpdateProgress(info);
        }
    }
}
