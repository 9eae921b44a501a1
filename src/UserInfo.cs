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

    /// <summary>After a paid purchase: asks the server for the gems.</summary>
    public void SendBuyGem()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_BuyGem(), PacketType.Shop_buyGem);
        ClientSocket.Instance.SendPacket(packet);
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
