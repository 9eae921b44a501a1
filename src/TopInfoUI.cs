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

    /// <summary>A new state keeps the one it came from and drops the last one's title; the same state again keeps both.</summary>
    public void ChangeState(TopInfoUIState state)
    {
        if (_state == state)
            return;
        _preState = _state;
        _state = state;
        SetTitleLabel("");
    }

    /// <summary>
    /// The back button: closes the screen that the state names and goes where it came from. The
    /// hero screen's enchant and random level set no state of their own, so while the hero screen
    /// is shown its own state decides first: its sub-states (enchant, mix, random level, inherit)
    /// go back to the info, the adventure's team to its ready panel, and the ready panel to where
    /// it was opened (a material row's screen, or the quest lobby).
    /// </summary>
    public void OnClickBack()
    {
        SetTitleLabel("");
        HeroUIManager hero = HeroUIManager.Instance;
        if (hero != null && hero.active)
        {
            HeroUIConst.StateType heroState = hero.GetState();
            if (HeroUIConst.StateType.kStateUP <= heroState && heroState <= HeroUIConst.StateType.kStateHerit)
            {
                hero.SwitchState(HeroUIConst.StateType.kStateInfo);
                return;
            }
            if (heroState == HeroUIConst.StateType.kStateTeam && hero._contentType == HeroUIConst.ContentType.kAdv)
            {
                hero.SwitchState(HeroUIConst.StateType.kStateAdv);
                _state = _preState;
                // The team's Hide took the bar that the ready panel keeps.
                Show();
                return;
            }
            if (heroState == HeroUIConst.StateType.kStateAdv)
            {
                switch (_state)
                {
                    case TopInfoUIState.kHeroUpCompound:
                        hero._contentType = HeroUIConst.ContentType.kHero;
                        hero.SwitchState(HeroUIConst.StateType.kStateUP);
                        return;
                    case TopInfoUIState.kHeroPictureCompound: hero.Hide(); PictureBookUI.Instance.gameObject.SetActive(true); break;
                    case TopInfoUIState.kTownUpgradeCompoundUI: hero.Hide(); TownObjectInfoUI.Instance.Show(); TownObjectUpgradeUI.Instance.gameObject.SetActive(true); break;
                    default: hero.Hide(); QuestLobbyUI.Instance.Show(); _state = TopInfoUIState.kQuestLobby; return;
                }
                // The picture book and the building's upgrade are the lobby's.
                _state = TopInfoUIState.kTownLobby;
                return;
            }
        }
        switch (_state)
        {
            case TopInfoUIState.kHeroUITeam:
            case TopInfoUIState.kHeroUIMix:
            case TopInfoUIState.kHeroUIHerit:
                HeroUIManager.Instance.Hide();
                _state = TopInfoUIState.kTownLobby;
                // The bar that the hero screen hid comes back with the lobby, as DynamicStore.Hide does.
                Show();
                TownInfo.Instance.LoadTownLobby();
                return;
            case TopInfoUIState.kSkillUpgrade:
                if (HeroSpecializeUI.Instance.gameObject.activeSelf)
                    HeroSpecializeUI.Instance.Hide();
                else
                    HeroSkillUpgradeUI.Instance.Hide();
                return;
            case TopInfoUIState.kGuildAtlarSwitch:
                GuildAtlarUIManager.Instance.gameObject.SetActive(false);
                HeroUIStateGuildQuest.Instance.FeedBossUI.Show();
                return;
            case TopInfoUIState.kGuildRank:
                GuildUIRank.Instance.Hide();
                GuildUIWithJoin.Instance.Show();
                return;
            case TopInfoUIState.kGuildQuestSelect:
                HeroUIStateGuildQuest.Instance.gameObject.SetActive(false);
                GuildUIWithJoin.Instance.Show();
                return;
            case TopInfoUIState.kGuildFeedBoss:
                HeroUIStateGuildQuest.Instance.FeedBossUI.Hide();
                return;
            case TopInfoUIState.kMagicDragonBoxUI:
                DynamicStore.Instance.Hide();
                return;
            // The honor shop and the town battle modes open in the lobby's place without a state of their own.
            case TopInfoUIState.kTownLobby: HonorShopUI.Instance.Hide(); TownBattleModeUI.Instance.Hide(); break;
            case TopInfoUIState.kTownBattleMode:
            case TopInfoUIState.kTownBattlePve: TownBattleModeUI.Instance.Hide(); break;
            case TopInfoUIState.kQuestLobby: QuestLobbyUI.Instance.Hide(); break;
            case TopInfoUIState.kMagicTrialUI: MagicTrialUI.Instance.Hide(); break;
            case TopInfoUIState.kFriendUI: FriendUI.Instance.Hide(); break;
            case TopInfoUIState.kFightRankUI: FightRankUI.Instance.Hide(); break;
            case TopInfoUIState.kPvpMode:
            case TopInfoUIState.kKnightDuelUI: PvpModeUI.Instance.Hide(); KnightDuelUI.Instance.Hide(); break;
            case TopInfoUIState.kPvpTeam: PvpTeamUI.Instance.Hide(); break;
            case TopInfoUIState.kGuildUI: GuildUIWithJoin.Instance.gameObject.SetActive(false); GuildUIWithoutJoin.Instance.Hide(); break;
            default: return;
        }
        // Back to the lobby as DynamicStore.Hide goes.
        _state = TopInfoUIState.kTownLobby;
        if (!TownLobbyUI.Instance.IsLobbyUIShow())
            TownLobbyUI.Instance.Show();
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
