using UnityEngine;

/// <summary>
/// The mine resources menu, hidden when a guild war starts.
/// </summary>
public class BattleResourcesMannger : MonoBehaviour
{
    public static BattleResourcesMannger Instance;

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
