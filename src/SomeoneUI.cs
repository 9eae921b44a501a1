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

    /// <summary>While another player's town shows over the lobby.</summary>
    public bool IsEnable
    {
        get { return gameObject.activeInHierarchy; }
    }

    public bool _isShowHeros;

    /// <summary>Shows the other player's heroes.</summary>
    public void StatusShowHeros()
    {
        _isShowHeros = true;
        gameObject.SetActive(true);
    }

    /// <summary>Shows the other player's town again.</summary>
    public void StatusRecoveryMemorise()
    {
        _isShowHeros = false;
        gameObject.SetActive(true);
    }
}
