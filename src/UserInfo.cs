using System.Collections;
using System.Collections.Generic;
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

    /// <summary>The server's events that are running now.</summary>
    public List<EventID> _activeEvents = new List<EventID>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.User_Info, Recv_User_Info);
        PacketManager.Instance.AddPacket(PacketType.Event_List, Recv_S2C_Event_List);
        StartCoroutine(CountDownPlayPointCharge());
    }

    /// <summary>Counts the next key charge down once a second while it is above 0.</summary>
    IEnumerator CountDownPlayPointCharge()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (UserInfoData.adv_play_point_next_charge_seconds > 0)
                UserInfoData.adv_play_point_next_charge_seconds--;
        }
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

    public string getAccountLevelIconName()
    {
        return "icon_account_level_" + UserInfoData.accountInfo.level;
    }

    public bool IsActiveEvent(EventID eventID)
    {
        return _activeEvents.Contains(eventID);
    }

    /// <summary>Opens the shop at its gems.</summary>
    public void BuyGem()
    {
        if (ShopUI.Instance != null)
            ShopUI.Instance.OnClickTopJewelButton();
    }

    /// <summary>Opens the shop at its gems, which buy keys.</summary>
    public void BuyKey()
    {
        if (ShopUI.Instance != null)
            ShopUI.Instance.OnClickTopJewelButton();
    }

    public void Send_C2S_Event_List()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Event_List(), PacketType.Event_List);
        ClientSocket.Instance.SendPacket(packet);
    }

    void Recv_S2C_Event_List(CPacket packet)
    {
        _activeEvents = new List<EventID>(System.Array.ConvertAll(packet.GetBsonPacket<S2C_Event_List>().events, e => (EventID)e));
    }

    public int IsActiveEventCount()
    {
        return _activeEvents.Count;
    }

    /// <summary>The keys (adventure play points) that charge by themselves up to this count.</summary>
    public int GetAutoChargeMaxKey()
    {
        return GlobalTable.GetNote("AutoChargeMaxKey");
    }
}
