using UnityEngine;

/// <summary>
/// The town battle lobby, hidden when a team battle starts.
/// </summary>
public class TownBattleLobbyUI : MonoBehaviour
{
    public static TownBattleLobbyUI Instance;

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
}
