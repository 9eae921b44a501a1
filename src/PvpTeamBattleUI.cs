/*
 * Team battle view panel that Awake hides. Each Show method sets _view to the matching BattleView
 * and shows the panel, while plain Show keeps the last _view. Only the field's default sets kTeam.
 */
using UnityEngine;

/// <summary>
/// The team battle view: team battle, mines battle, knight duel or guild war.
/// </summary>
public class PvpTeamBattleUI : MonoBehaviour
{
    public static PvpTeamBattleUI Instance;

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

    public enum BattleView
    {
        kTeam,
        kRes,
        kKnight,
        kGuildWar,
    }

    public BattleView _view;

    public void ShowRes()
    {
        _view = BattleView.kRes;
        Show();
    }

    public void ShowKnight()
    {
        _view = BattleView.kKnight;
        Show();
    }

    public void ShowGuildWar()
    {
        _view = BattleView.kGuildWar;
        Show();
    }
}
