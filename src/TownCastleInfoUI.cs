/*
 * A singleton panel, hidden in Awake, that Show activates, optionally after keeping a
 * TownObjectInfo in _info, and that Hide deactivates again.
 */
using UnityEngine;

/// <summary>
/// The castle's information screen.
/// </summary>
public class TownCastleInfoUI : MonoBehaviour
{
    public static TownCastleInfoUI Instance;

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

    public TownObjectInfo _info;

    public void Show(TownObjectInfo info)
    {
        _info = info;
        Show();
    }
}
