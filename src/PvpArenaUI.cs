using UnityEngine;

/// <summary>
/// The arena's battle screen: a slot per opponent hero.
/// </summary>
public class PvpArenaUI : MonoBehaviour
{
    public static PvpArenaUI Instance;

    public enum PvpArenaUIState
    {
        kPvpArenaPlay,
    }

    public PvpArenaUIState _state;
    public PvpArenaBattleSlotUI[] _battleSlots;

    void Awake()
    {
        Instance = this;
        foreach (PvpArenaBattleSlotUI slot in _battleSlots)
            slot.Hide();
        gameObject.SetActive(false);
    }

    public void ChangeState(PvpArenaUIState state)
    {
        _state = state;
        gameObject.SetActive(true);
    }

    /// <summary>A slot not shown yet; null when all are.</summary>
    public PvpArenaBattleSlotUI GetEmptySlot()
    {
        return System.Array.Find(_battleSlots, slot => !slot.IsShow);
    }

    public void HideSlots()
    {
        foreach (PvpArenaBattleSlotUI slot in _battleSlots)
            slot.Hide();
    }
}
