using UnityEngine;

/// <summary>
/// A challenge of the challenge list; _Object_Lock shows while it is locked.
/// </summary>
public class challengePanel : MonoBehaviour
{
    public static challengePanel Instance;

    void Awake()
    {
        Instance = this;
    }

    public GameObject _Object_Lock;
    public bool _isOpened;

    public void OnClickCharacter()
    {
        _isOpened = true;
    }
}
