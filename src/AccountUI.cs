using UnityEngine;

/// <summary>
/// The account panel: nickname, level and experience; it also asks whether the player may join
/// a battle and opens the battle screen when the server says yes.
/// </summary>
public class AccountUI : MonoBehaviour
{
    public static AccountUI Instance;

    public UILabel _nicknameLabel;
    public UILabel _levelLabel;
    public UISlider _expSlider;

    public bool _isAccountLevelUp;
    public int _advBeforeLevel;
    int _level;

    void Awake()
    {
        Instance = this;
    }

    public void SetAcountData()
    {
        AccountInfo account = UserInfo.Instance.UserInfoData.accountInfo;
        _isAccountLevelUp = _level != 0 && account.level > _level;
        _level = account.level;
        _nicknameLabel.text = ClientSocket.Instance._loginResult.nickname;
        _levelLabel.text = account.level.ToString();
        _expSlider.value = account.nextLevelExp > 0 ? (float)account.exp / account.nextLevelExp : 1f;
    }

    /// <summary>The level before an adventure, to tell a level-up after it.</summary>
    public void SetAdvBeforeLevel()
    {
        _advBeforeLevel = UserInfo.Instance.UserInfoData.accountInfo.level;
    }

    public void SendCheckTeamBattleJoin()
    {
        CPacket msg = new CPacket();
        msg.AddBsonPacket(new C2S_Check_TeamBattle(), PacketType.Account_Check_TeamBattle);
        ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    /// <summary>Result 0 opens the PvP mode screen.</summary>
    public void RecvCheckTeamBattleJoin(CPacket packet)
    {
        S2C_Check_Battle result = packet.GetBsonPacket<S2C_Check_Battle>();
        if (result.result == 0)
        {
            TownLobbyUI.Instance.Hide();
            PvpModeUI.Instance.Show();
            TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpMode);
        }
    }

    /// <summary>Result 0 opens the town battle screen.</summary>
    public void RecvCheckTownBattleJoin(CPacket packet)
    {
        S2C_Check_Battle result = packet.GetBsonPacket<S2C_Check_Battle>();
        if (result.result == 0)
        {
            TownLobbyUI.Instance.Hide();
            TownBattleModeUI.Instance.Show();
        }
    }
}
