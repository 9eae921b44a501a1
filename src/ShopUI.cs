using UnityEngine;

/// <summary>
/// The shop screen; the top bar's gem button opens it.
/// </summary>
public class ShopUI : MonoBehaviour
{
    public static ShopUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void OnClickTopJewelButton()
    {
        gameObject.SetActive(true);
    }

    /// <summary>Asks the server for the goods (Shop_Info) and opens the shop.</summary>
    public void Send_ShopUI()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new object(), PacketType.Shop_Info);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
        gameObject.SetActive(true);
    }
}
