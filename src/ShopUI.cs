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
}
