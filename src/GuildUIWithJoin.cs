using UnityEngine;

/// <summary>
/// The player's guild screen.
/// </summary>
public class GuildUIWithJoin : MonoBehaviour
{
    public static GuildUIWithJoin Instance;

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

    public GameObject _guildPvpObj;

    public void OnClickGuildPvpButton()
    {
        Show();
        _guildPvpObj.SetActive(true);
    }
}
