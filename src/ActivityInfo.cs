using UnityEngine;

/// <summary>
/// The player's activities: asks for them, keeps the Activity_Info reply in CurActivityInfo and
/// hands it to the first-recharge window (while it asked), the activity window (while the lobby's
/// activity button asked) or the lobby's activity badge; passes slot replies on the same way, and
/// marks a claimed reward (getRewardId) as claimed.
/// </summary>
public class ActivityInfo : MonoBehaviour
{
    public static ActivityInfo Instance;

    public S2C_Activity_Info CurActivityInfo = new S2C_Activity_Info();
    /// <summary>The activity whose reward was last asked for.</summary>
    public int getRewardId;
    /// <summary>Set by each Activity_Info reply; the lobby clears it.</summary>
    public bool IsUpdate;
    /// <summary>Set by the lobby when it only checks the first recharge: the reply opens no window.</summary>
    public bool IsCheckFirstRecharge;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Activity_Info, Recv_Activity_Info);
        PacketManager.Instance.AddPacket(PacketType.Activity_Info_Slot, Recv_Activity_Info_Slot);
        PacketManager.Instance.AddPacket(PacketType.Activity_GetReward, Recv_Activity_GetReward);
    }

    public void Send_Activity_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Activity_Info(), PacketType.Activity_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void Recv_Activity_Info(CPacket packet)
    {
        CurActivityInfo = packet.GetBsonPacket<S2C_Activity_Info>();
        IsUpdate = true;
        if (FirstRechargeUI.Instance.isClickFirstRecharge)
        {
            FirstRechargeUI.Instance.Recv_Activity_Info(packet);
            return;
        }
        if (IsCheckFirstRecharge)
        {
            IsCheckFirstRecharge = false;
            return;
        }
        if (!TownLobbyUI.Instance.IsClickActivityButton)
        {
            TownLobbyUI.Instance.ShowActivityNewSign(System.Array.Exists(CurActivityInfo.info, i => i.state == 1));
            return;
        }
        TownLobbyUI.Instance.IsClickActivityButton = false;
        ActivityUIManager.Instance.SetActivityInfo(CurActivityInfo);
    }

    void Recv_Activity_Info_Slot(CPacket packet)
    {
        if (FirstRechargeUI.Instance.isClickFirstRecharge)
        {
            FirstRechargeUI.Instance.Recv_S2C_Activity_Info_Slot(packet);
            return;
        }
        S2C_Activity_Info_Slot slotPacket = packet.GetBsonPacket<S2C_Activity_Info_Slot>();
        if (slotPacket.result != (int)PacketErrorCode.Success)
        {
            NativeDebug.LogError(" activity info slot error code :" + slotPacket.result);
            return;
        }
        ActivityUIConst.ActivityType type = (ActivityUIConst.ActivityType)slotPacket.type;
        ActivityUIBase panel = ActivityUIManager.Instance.GetPanel(type);
        panel.m_InfoSlots = slotPacket.Slots;
        panel.InitSenderActivity();
        ActivityUIManager.Instance.Show(type);
    }

    void Recv_Activity_GetReward(CPacket packet)
    {
        S2C_Activity_Get_Reward reward = packet.GetBsonPacket<S2C_Activity_Get_Reward>();
        if (reward.result != (int)PacketErrorCode.Success)
        {
            NativeDebug.LogError(" activity get reward error code :" + reward.result);
            return;
        }
        foreach (Activityinfo info in CurActivityInfo.info)
        {
            if (info.activity_id == getRewardId)
            {
                info.state = 2;
            }
        }
        if (FirstRechargeUI.Instance.isClickFirstRecharge)
        {
            FirstRechargeUI.Instance.activityUIFirstRecharge.RefreshReward(CurActivityInfo);
        }
        else if (ActivityUIManager.Instance.gameObject.activeSelf)
        {
            ActivityUIManager.Instance.GetPanel(ActivityUIManager.Instance.CurActivityType).RefreshReward();
        }
    }
}
