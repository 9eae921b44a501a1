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
    /// <summary>Set by the lobby's shop button, which hid the lobby: the Shop_Info reply shows the shop, and Hide brings the lobby back.</summary>
    public bool IsClickShopButton;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
        PacketManager.Instance.AddPacket(PacketType.Shop_Info, Recv_S2C_ShopUI);
    }

    void Recv_S2C_ShopUI(CPacket packet)
    {
        if (IsClickShopButton)
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>The close button: hides the shop and shows the lobby again when it made way for the shop.</summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        if (IsClickShopButton)
        {
            IsClickShopButton = false;
            TownLobbyUI.Instance.Show();
        }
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
