/*
 * Holds the draw shop panel. Awake registers the Shop_Info reply handler and hides the panel.
 * Send_ShopUI sends the request and shows the panel at once, and the reply replaces _prShopUI when
 * it arrives.
 */
using UnityEngine;

/// <summary>
/// The draw shop; _prShopUI is its last Shop_Info reply.
/// </summary>
public class DrawUI : MonoBehaviour
{
    public static DrawUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
        PacketManager.Instance.AddPacket(PacketType.Shop_Info, Recv_S2C_ShopUI);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts as an empty reply, so reading it before the first answer gives an object rather than
    /// null.
    /// </summary>
    public S2C_ShopUI _prShopUI = new S2C_ShopUI();

    public void Send_ShopUI()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Shop_Info(), PacketType.Shop_Info);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
        Show();
    }

    void Recv_S2C_ShopUI(CPacket packet)
    {
        _prShopUI = packet.GetBsonPacket<S2C_ShopUI>();
    }
}
