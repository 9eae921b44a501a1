using UnityEngine;
using PROTOCOL.GAME;

/// <summary>
/// The logged-in player's account.
/// </summary>
public class UserInfo : MonoBehaviour
{
    public static UserInfo Instance;

    /// <summary>The account as the last User_Info reply sent it.</summary>
    public UserInfoData UserInfoData = new UserInfoData();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.User_Info, Recv_User_Info);
    }

    /// <summary>After a paid purchase: asks the server for the gems.</summary>
    public void SendBuyGem()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_BuyGem(), PacketType.Shop_buyGem);
        ClientSocket.Instance.SendPacket(packet);
    }

    /// <summary>Asks the server for the account data (User_Info), waiting for the reply when asked.</summary>
    public void SendUserInfo(bool isWait = true)
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_User_Info(), PacketType.User_Info);
        if (isWait)
            ClientSocket.Instance.SendPacketWaitRequest(packet);
        else
            ClientSocket.Instance.SendPacket(packet);
    }

    void Recv_User_Info(CPacket packet)
    {
        UserInfoData = packet.GetBsonPacket<UserInfoData>();
    }

    /// <summary>The VIP grade of the login result.</summary>
    public int GetVipGrade()
    {
        return ClientSocket.Instance._loginResult.vip;
    }

    public VipTableData GetVipTableData()
    {
        return VipTable.GetPropertyFromGrade(GetVipGrade());
    }
}
