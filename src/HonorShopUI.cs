using UnityEngine;

/// <summary>
/// The honor shop; the lobby only opens it.
/// </summary>
public class HonorShopUI : MonoBehaviour
{
    public static HonorShopUI Instance;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ResertPosParent()
    {
        transform.localPosition = Vector3.zero;
    }
}
