using UnityEngine;

/// <summary>
/// The shop: one tab per ShopProductType, the product being bought, and the in-app purchase of it.
/// </summary>
public class ShopUI : MonoBehaviour
{
    public static ShopUI Instance;

    public UIDraggableCamera _draggableCamera;
    /// <summary>The tabs' panels, indexed by ShopProductType.</summary>
    public GameObject[] _tabPanels;
    public ShopProductType _activeTab;
    public StoreTableData _activeProductData;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    /// <summary>Opens the shop on its gem tab.</summary>
    public void OnClickTopJewelButton()
    {
        gameObject.SetActive(true);
        _activeTab = ShopProductType.GEM;
        for (int i = 0; i < _tabPanels.Length; i++)
        {
            _tabPanels[i].SetActive(i == (int)_activeTab);
        }
    }

    public void Send_ShopUI()
    {
        CPacket packet = new CPacket();
        packet.AddBsonPacket(new C2S_Shop_Info(), PacketType.Shop_Info);
        ClientSocket.Instance.SendPacket(packet);
    }

    /// <summary>
    /// Tells the server which store row is being bought, then pays for it on the platform, whose
    /// answer comes to PlatformAction.BuyProductCB.
    /// </summary>
    public void Send_InApp_Purchase()
    {
        CPacket packet = new CPacket();
        C2S_Inapp_Purchase sendData = new C2S_Inapp_Purchase();
        sendData.store_id = _activeProductData.ID;
        packet.AddBsonPacket(sendData, PacketType.Inapp_Purchase);
        ClientSocket.Instance.SendPacket(packet);

        PlatformContext.Instance.BuyProduct(_activeProductData.ProductID);
    }

    /// <summary>Opens the shop on its gold tab.</summary>
    public void OnClickTopGoldButton()
    {
        gameObject.SetActive(true);
        _activeTab = ShopProductType.GOLD;
        for (int i = 0; i < _tabPanels.Length; i++)
        {
            _tabPanels[i].SetActive(i == (int)_activeTab);
        }
    }

    /// <summary>Opens the shop on its gem tab.</summary>
    public void BuyGem()
    {
        OnClickTopJewelButton();
    }

    /// <summary>The shop as the top bar's shield button opens it.</summary>
    public void OnClickTopProtectiveButton()
    {
        gameObject.SetActive(true);
        Send_ShopUI();
    }

    /// <summary>The shop as the lobby's event shop button opens it.</summary>
    public void BuyEventShop()
    {
        gameObject.SetActive(true);
        Send_ShopUI();
    }
}
