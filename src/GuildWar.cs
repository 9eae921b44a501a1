using UnityEngine;

/// <summary>
/// The guild war screen, shown when the guild war view loads.
/// </summary>
public class GuildWar : MonoBehaviour
{
    public static GuildWar Instance;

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
