using UnityEngine;

/// <summary>
/// The activities: Activity_Info asks for them; IsUpdate is set by each reply.
/// </summary>
public class ActivityInfo : MonoBehaviour
{
    public static ActivityInfo Instance;

    void Awake()
    {
        Instance = this;
    }

    public bool IsUpdate;
    public bool IsCheckFirstRecharge;

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Activity_Info, Recv_Activity_Info);
    }

    public void Send_Activity_Info()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Activity_Info(), PacketType.Activity_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void Recv_Activity_Info(CPacket packet)
    {
        IsUpdate = true;
        if (IsCheckFirstRecharge)
        {
            IsCheckFirstRecharge = false;
            return;
        }
        ActivityUIManager.Instance.gameObject.SetActive(true);
    }
}
