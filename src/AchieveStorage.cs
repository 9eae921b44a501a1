using UnityEngine;

/// <summary>
/// The achievements: Achieve_List asks for them, UpdateTime is the last reply's time.
/// </summary>
public class AchieveStorage : MonoBehaviour
{
    public static AchieveStorage Instance;

    void Awake()
    {
        Instance = this;
    }

    public enum UpdateType
    {
        kButton,
        kNewSign,
    }

    public long UpdateTime;
    public int _newSign;
    public UpdateType _updateType;

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Achieve_List, Recv_S2C_Achieve_List);
    }

    public void Send_C2S_Achieve_List(UpdateType type)
    {
        _updateType = type;
        CPacket msg = new CPacket();
        C2S_Achieve_List info = new C2S_Achieve_List();
        info.update_time = UpdateTime;
        msg.AddBsonPacket(info, PacketType.Achieve_List);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    void Recv_S2C_Achieve_List(CPacket packet)
    {
        S2C_Achieve_List result = packet.GetBsonPacket<S2C_Achieve_List>();
        UpdateTime = result.update_time;
        _newSign = result.newSign;
        if (_updateType == UpdateType.kButton && AchievementUI.Instance != null)
            AchievementUI.Instance.Show(AchievementUI.StageTypeEnum.kNotify);
    }

    /// <summary>0 for no badge, 1 for a reward to take, 2 for a new achievement.</summary>
    public int CheckNewSign()
    {
        return _newSign;
    }
}
