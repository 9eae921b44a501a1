using UnityEngine;
using PROTOCOL.GAME;

/// <summary>
/// The logged-in player's account.
/// </summary>
public class UserInfo : MonoBehaviour
{
    public static UserInfo Instance;

    public UserInfoData UserInfoData = new UserInfoData();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>The VIP grade of the login.</summary>
    public int GetVipGrade()
    {
        return ClientSocket.Instance._loginResult == null ? 0 : ClientSocket.Instance._loginResult.vip;
    }

    public VipTableData GetVipTableData()
    {
        return VipTable.GetPropertyFromGrade(GetVipGrade());
    }

    /// <summary>After a paid purchase: asks the server for the gems.</summary>
    public void SendBuyGem()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_BuyGem(), PacketType.Shop_buyGem);
        ClientSocket.Instance.SendPacket(packet);
    }
}
