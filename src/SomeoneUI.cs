using UnityEngine;

/// <summary>
/// The screen of another player's town.
/// </summary>
public class SomeoneUI : MonoBehaviour
{
    public static SomeoneUI Instance;

    void Awake()
    {
        Instance = this;
    }
}
