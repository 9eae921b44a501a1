using UnityEngine;

/// <summary>
/// The guessing game screen; the lobby only opens it.
/// </summary>
public class GuessUI : MonoBehaviour
{
    public static GuessUI Instance;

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
