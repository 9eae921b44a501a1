using UnityEngine;

/// <summary>
/// The ranking screen; the lobby only opens it.
/// </summary>
public class FightRankUI : MonoBehaviour
{
    public static FightRankUI Instance;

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
