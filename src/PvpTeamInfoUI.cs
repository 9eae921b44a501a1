using UnityEngine;

/// <summary>
/// The team battle info menu, hidden when a team battle starts.
/// </summary>
public class PvpTeamInfoUI : MonoBehaviour
{
    public static PvpTeamInfoUI Instance;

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
