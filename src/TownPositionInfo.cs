using UnityEngine;

/// <summary>
/// The town scene's places: a slot per place index for the buildings, the lobby view, the castle's
/// floors by grade, and the hero background view.
/// </summary>
public class TownPositionInfo : MonoBehaviour
{
    public static TownPositionInfo Instance;

    public GameObject[] TownObjectPositionObj;
    public GameObject TownLobbyObj;
    public GameObject HeroBGObj;
    public GameObject[] FloorObjs;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void ShowTownLobby()
    {
        HeroBGObj.SetActive(false);
        TownLobbyObj.SetActive(true);
    }

    public void ShowHeroBG()
    {
        TownLobbyObj.SetActive(false);
        HeroBGObj.SetActive(true);
    }

    /// <summary>Shows the floor of the castle's grade (floor 1 at grade 1), the last one above.</summary>
    public void ShowFloor(int grade)
    {
        int index = System.Math.Max(1, System.Math.Min(grade, FloorObjs.Length)) - 1;
        for (int i = 0; i < FloorObjs.Length; i++)
        {
            FloorObjs[i].SetActive(i == index);
        }
    }
}
