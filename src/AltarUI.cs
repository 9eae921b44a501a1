using UnityEngine;

/// <summary>
/// The guild altar screen; Is_Occupy tells whether the guild occupies an altar.
/// </summary>
public class AltarUI : MonoBehaviour
{
    public static AltarUI Instance;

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

    public int Is_Occupy;
}
