using UnityEngine;

/// <summary>
/// The battle's player side: the character that the player plays.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;

    public Character _playCharacter;

    void Awake()
    {
        Instance = this;
    }

    public Character GetPlayCharacter()
    {
        return _playCharacter;
    }
}
