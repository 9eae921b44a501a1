/*
 * Knight duel panel that Awake hides. ChangeState records which PvpTeamUI state the panel was
 * opened for and shows it, and Show and Hide leave _state untouched.
 */
using UnityEngine;

/// <summary>
/// The knight duel screen.
/// </summary>
public class KnightDuelUI : MonoBehaviour
{
    public static KnightDuelUI Instance;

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

    public PvpTeamUI.PvpTeamUIState _state;

    public void ChangeState(PvpTeamUI.PvpTeamUIState state)
    {
        _state = state;
        Show();
    }
}
