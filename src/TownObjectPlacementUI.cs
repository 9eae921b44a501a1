using UnityEngine;

/// <summary>
/// The building placement screen: arrows mark the selected building's place.
/// </summary>
public class TownObjectPlacementUI : MonoBehaviour
{
    public static TownObjectPlacementUI Instance;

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

    public int _arrowPlaceIndex = -1;

    public void SetArrowColor(int placeIndex)
    {
        _arrowPlaceIndex = placeIndex;
    }
}
