/*
 * Town battle mode panel with PvP, daily and PvE sub-panels. Each click handler shows the panel
 * and switches the sub-panels. The PvP and PvE handlers also change the top bar state, while the
 * daily handler leaves it as it was. The next button requests the daily battle list without
 * waiting for a reply.
 */
using UnityEngine;

/// <summary>
/// The town battle mode screen: plunder (PvP) or the daily battles.
/// </summary>
public class TownBattleModeUI : MonoBehaviour
{
    public static TownBattleModeUI Instance;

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

    public GameObject _pvpPanel;
    public GameObject _dailyPanel;

    public void OnTownBattlePVPClick()
    {
        Show();
        _dailyPanel.SetActive(false);
        _pvpPanel.SetActive(true);
        // The top bar switches only after the sub-panels are set.
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownBattleMode);
    }

    public void OnTownDailyBattleClick()
    {
        Show();
        _pvpPanel.SetActive(false);
        _dailyPanel.SetActive(true);
    }

    /// <summary>Sends Town_Daily_Battle_List for the next battles.</summary>
    public void OnNextButtonClick()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Town_Daily_Battle_List(), PacketType.Town_Daily_Battle_List);
        // Sent with SendPacket, so the request doesn't wait for its reply.
        ClientSocket.Instance.SendPacket(msg);
    }

    public GameObject _pvePanel;

    /// <summary>Opens the town defence (PvE) panel.</summary>
    public void OnTownBattlePVEClick()
    {
        Show();
        _pvpPanel.SetActive(false);
        _dailyPanel.SetActive(false);
        _pvePanel.SetActive(true);
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownBattlePve);
    }
}
