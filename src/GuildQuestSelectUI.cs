using UnityEngine;

/// <summary>
/// The guild quest selection screen.
/// </summary>
public class GuildQuestSelectUI : MonoBehaviour
{
    public static GuildQuestSelectUI Instance;

    void Awake()
    {
        Instance = this;
    }
}
