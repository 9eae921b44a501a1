using UnityEngine;

/// <summary>
/// The top bar over the lobby and the screens, in the state of the screen under it (ChangeState).
/// </summary>
public class TopInfoUI : MonoBehaviour
{
    public static TopInfoUI Instance;

    public enum TopInfoUIState
    {
        kTownLobby,
        kQuestLobby,
        kPvpMode,
        kPvpTeam,
        kPvpArena,
        kMagicTrialUI,
        kMagicDragonBoxUI,
        kKnightDuelUI,
        kFriendUI,
        kFightRankUI,
        kTownPlaceUI,
        kTownUpgradeCompoundUI,
        kTownBattleLobby,
        kTownBattleMode,
        kTownBattlePve,
        kSkillUpgrade,
        kHeroUIAdv,
        kHeroUIAdvTeam,
        kHeroUIChallengeTeam,
        kHeroUIHerit,
        kHeroUIMix,
        kHeroUIPvpArena,
        kHeroUIPvpArenaTeam,
        kHeroUIPvpTeamTeam,
        kHeroUITeam,
        kHeroUITownBattleMapEnemyInfo,
        kHeroUITownBattleTeam,
        kHeroUITownBattleToShop,
        kHeroUpCompound,
        kHeroPictureCompound,
        kHeroMagicTrialTeam,
        kGuildUI,
        kGuildRank,
        kGuildFeedBoss,
        kGuildQuestSelect,
        kGuildAtlarSwitch,
        kActivityUIshop,
    }

    public TopInfoUIState _state = TopInfoUIState.kTownLobby;
    public TopInfoUIState _preState = TopInfoUIState.kTownLobby;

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

    public void ChangeState(TopInfoUIState state)
    {
        _preState = _state;
        _state = state;
    }

    public UISprite _spriteMailNew;
    public UISprite _spriteMailNotice;
    public UILabel _titleLabel;

    /// <summary>The mail badge: new mail came.</summary>
    public void LobbyMailNew(bool isNew)
    {
        _spriteMailNew.gameObject.SetActive(isNew);
    }

    /// <summary>The mailbox mark: mail waits in it.</summary>
    public void LobbyMailNotice(bool isExist)
    {
        _spriteMailNotice.gameObject.SetActive(isExist);
    }

    public void SetTitleLabel(string title)
    {
        _titleLabel.text = title;
    }
}
