using UnityEngine;

/// <summary>
/// The login loading screen; its progress panel shows while login goes on.
/// </summary>
public class LoginLoadingUI : MonoBehaviour
{
    public static LoginLoadingUI Instance;

    public GameObject _progressPanel;

    void Awake()
    {
        Instance = this;
    }
}
