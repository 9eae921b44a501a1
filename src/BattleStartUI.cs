using UnityEngine;

/// <summary>
/// The banner shown when a battle starts.
/// </summary>
public class BattleStartUI : MonoBehaviour
{
    public static BattleStartUI Instance;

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
