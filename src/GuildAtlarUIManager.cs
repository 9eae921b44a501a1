using UnityEngine;

/// <summary>
/// The guild altar screen; its tabs are Toggles, the third the altar shop.
/// </summary>
public class GuildAtlarUIManager : MonoBehaviour
{
    public static GuildAtlarUIManager Instance;

    public UIToggle[] Toggles;
    public GameObject ShopTab;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void OnClickShowShopTabClick()
    {
        ShopTab.SetActive(true);
    }
}
