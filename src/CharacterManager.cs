using UnityEngine;

/// <summary>
/// The battle's characters; they can all be stopped at once.
/// </summary>
public class CharacterManager : MonoBehaviour
{
    public static CharacterManager Instance;

    public bool _isAllStop;

    void Awake()
    {
        Instance = this;
    }

    public void SetAllStop()
    {
        _isAllStop = true;
    }
}
