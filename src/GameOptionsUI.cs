using UnityEngine;

/// <summary>
/// The game options screen; IsJoystick picks the adventure screen with a joystick.
/// </summary>
public class GameOptionsUI : MonoBehaviour
{
    public static GameOptionsUI Instance;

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

    public bool IsJoystick;
}
