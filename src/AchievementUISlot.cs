using UnityEngine;
using System.Reflection;

/// <summary>
/// One entry in the achievement list. Setup fills it from an AchieveInfo, UpdateProgress refreshes
/// only the bar, counter and reward stage, and the click handlers either claim the reward or hide
/// the achievement screen and open the screen where the condition can be met.
/// </summary>
public class AchievementUISlot : MonoBehaviour {

    /// <summary>
    /// Indexed by StageType cast to int, so it needs entries at least up to kClear (index 2);
    /// kUnknown is never used as an index.
    /// </summary>
    public UnityEngine.GameObject[] _stages ;
    public enum StageType
    {
        kUnknown = -1,
        kProcess,
        kReward,
        kClear
    }

    public UILabel _lblTitle;
    public UILabel _lblExplain;
    public UILabel _lblBarCount;

    public UILabel[] _lblRewardItem;
    public UISprite[] _imgRewardItem;
    public UISprite _imgAchiveBar;
	public UISprite _imgBG;
	public UIDragCamera _dragCamera;

	public UILabel _txtAchiveCount;
	public UILabel _lockLevel;

	public UIButton _btnReward;
	public UILabel _lblBtnReward;

	public UIButton _btnGoTo;
	public UILabel	_lblGoto;
	public UILabel	Label_AchieveSlotItem_Title;

    public GameObject _objBar;
	public AchieveInfo _info;
    private int itemAchieveCounts = 1;

    /// <summary>
    /// Data.JumpType is cast straight to this enum. kMax takes 0 so kQuestSpecified lands on 1,
    /// matching the numbers in the comments; inserting or reordering a member shifts every later
    /// jump target.
    /// </summary>
    public enum SlotJumpType
    {
        kUnknown = -1,
        kMax,
        kQuestSpecified,        //  (1, "지정한 일반 모험의 n스테이지를 b회 완료") 지정한 일반 모험의 n스테이지를 N회 완료,
        kQuestSpecifiedElite,   //  (2, "지정한 정예 모험의 n스테이지를 n회 완료") 지정한 정예 모험의 n스테이지를  N회 완료,
        kQuestLatest,           //  (3, "최신 일반 모험의 n스테이지를 n회 완료") 최신 일반 모험 n스테이지를 N회 완료,
        kQuestLatestElite,      //  (4, "최신 정예 모험의 n스테이지를 n회 완료") 최신 정예 모험 n스테이지를 N회 완료,
        kChallege,              //  (5, "도전 모험을 n회 완료") 도전 모험을 N회 완료,
        kPvpTeam,               //  (6, "용사 대결을 n회 완료") 용사 대결을 N회 완료,
        kPvpArena,              //  (7, "자유 대결을 n회 완료") 자유 대결을 N회 완료,
        kTownPveLatest,         //  (8, "일반 영지 방어전 N회 완료") 마지막 완료한 일반 영지 방어전 N회 수행,
        kTownBattle,            //  (9, "최신 영지 방어전 N회 완료") 최신 오픈된 영지 방어전 N회 수행,
        kHeroManagement,        //  (10, "용사 레벨을 n 회 강화") 용사 강화를 n회 수행,
        kCastleInfo,            //  (11, "사령관 레벨을 n 회 강화") 사령관 강화 n회 수행,
        kTownGateMain,          //  (12, "중앙 성문을 n 회 강화") 중앙 성문 강화 n회 수행,
        kTownGate1,             //  (13, "동쪽 성문 레벨을 n 회 강화") 동쪽 성문 강화 n회 수행,
        kTownGate2,             //  (14, "서쪽 성문 레벨을 n 회 강화") 서쪽 성문 강화 n회 수행,
        kTownGate3,             //  (15, "남쪽 성문 레벨을 n 회 강화") 남쪽 성문 강화 n회 수행,
        kSmith,                 //  (16, "용사의 문을 n 회 강화") 용사의 문 강화 n회 수행,
        kLeather,               //  (17, "상점의 문 레벨을 n 회 강화") 상점의 문 강화 n회 수행,
        kMine,                  //  (18, "마법 철 광산을 n 회 강화") 마법 철 광산 강화 n회 수행,
        kElixir,                //  (19, "마법 약제상을 n 회 강화") 마법 약제상 강화 n회 수행,
        kAttribute,             //  (20, "양조장을 n 회 강화") 양조장 강화 n회 수행,
        kFriend,                //  (21, "친구 n명을 추가") 친구 n명 추가,
        kGuild,                 //  (22, "길드를 생성") 길드 생성,
        kMaze,                  //  (23, "미궁을 n층 탐색") 미궁 n층 탐색
        kItemIven,              //  (24, "장비 n회 강화") 장비 n회 강화
        kMolong,                //  (25, "마롱의 주머니 n회 획득") 마롱의 주머니 n회 획득
    }

	void Start()
	{
        Localization();
        // Drags on this slot move the achievement list's scroll camera; this is skipped when the
        // list, its camera or this slot's drag component is missing.
        if(AchievementUI.Instance != null && AchievementUI.Instance._scrollCamera != null && _dragCamera != null)
        {
            _dragCamera.draggableCamera = AchievementUI.Instance._scrollCamera;
        }
    }

    void Localization()
    {
        _lblGoto.text = InGameMessageTable.GetPropertyFromLanguage("Achievement_Go");
		_lblBtnReward.text = InGameMessageTable.GetPropertyFromLanguage("_lblAchieveSlotReward");
		Label_AchieveSlotItem_Title.text = InGameMessageTable.GetPropertyFromLanguage("Quest_Reward");
	}

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Does nothing when info or its Data is null, so the slot keeps whatever it showed before. The
    /// lock check sets _btnGoTo.enabled, while the progress section below sets isEnabled and the
    /// active state, so all three must allow a click.
    /// </summary>
    public void Setup(AchieveInfo info)
    {
		if (info != null && info.Data != null) 
		{
			_info = info;	
			// 조건 레벨 체크
			if (info.Data.AccountLevel > UserInfo.Instance.UserInfoData.accountInfo.level)
			{
				// Data.AccountLevel fills {0} of the level-limit message.
				_lockLevel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("AchievementLevelLimite"), info.Data.AccountLevel);
				_lockLevel.gameObject.SetActive(true);
				_btnGoTo.enabled = false;
			}
			else
			{
				_lockLevel.gameObject.SetActive(false);
				_btnGoTo.enabled = true;
			}


			if (_lblTitle != null)
			{
				_lblTitle.text = info.Data.Title;
			}
			else
			{
				Debug.Log ("Please Check AchievementUI_Slot title");
			}
        
			if (_lblExplain != null)
			{
				// Data.Text is a format string whose {0} receives the condition count with group
				// separators, e.g. 12000 becomes "12,000" in the current culture.
				_lblExplain.text = string.Format(info.Data.Text, info.Data.ConditionCount.ToString("N0"));
			}
			else
			{
				Debug.Log ("Please Check AchievementUI_Slot explain");
			}

			if (_imgRewardItem != null)
			{
				// Every icon and label is cleared first so a reused slot shows no leftover
				// rewards. _lblRewardItem must be at least as long as _imgRewardItem.
				for(int count = 0; count < _imgRewardItem.Length; ++count)
				{
					_imgRewardItem[count].spriteName = string.Empty;
					_lblRewardItem[count].text = string.Empty;
				}
                // When account EXP is present it takes position 0 and every item reward moves one
                // place right: item 0 goes to icon 1 instead of icon 0.
                if (info.Data.AccountEXP > 0)
                {
                    _imgRewardItem[0].atlas = AchievementUI.Instance._atlIcon1;
                    _imgRewardItem[0].spriteName = info.Data.RewardIcon_1;
                    _lblRewardItem[0].text = info.Data.AccountEXP.ToString();
                }
                // Items with a count of 0 are skipped but keep their position, leaving that icon
                // blank. ItemCount must be at least as long as ItemID.
                for (int count = 0; count < info.Data.ItemID.Length; ++count)
                {
                    if (info.Data.ItemCount[count] > 0)
                    {
                        ItemTableData item = ItemTable.GetProperty(info.Data.ItemID[count]);
                        // A hero fragment shows the icon of the hero named by its first option
                        // point, taken from the hero atlas.
                        if (item.ItemType == ItemTypeEnum.kHeroFragment)
                        {
                            _imgRewardItem[count + (info.Data.AccountEXP == 0 ? 0 : 1)].atlas = LinkObjects.Instance.HeroAtlas;
                            _imgRewardItem[count + (info.Data.AccountEXP == 0 ? 0 : 1)].spriteName = HeroTable.GetProperty(item.OptionPoint[0]).IconID;
                        }
                        else
                        {
                            // Atlas 0 selects _atlIcon1; any other value selects _atlIcon2.
                            _imgRewardItem[count + (info.Data.AccountEXP == 0 ? 0 : 1)].atlas = item.Atlas == 0 ? AchievementUI.Instance._atlIcon1 : AchievementUI.Instance._atlIcon2;
                            _imgRewardItem[count + (info.Data.AccountEXP == 0 ? 0 : 1)].spriteName = ItemTable.GetProperty(info.Data.ItemID[count]).IconID;
                        }

                        // LevelType 1 multiplies item counts by the AchievementRate for the
                        // player's account level, e.g. count 5 at rate 3 shows 15. Other types
                        // show the count unchanged. Account EXP is never scaled.
                        if (info.Data.LevelType == 1)
                        {
                            itemAchieveCounts = AccountLevelTable.GetAccountLevelTableDataFromLevel(UserInfo.Instance.UserInfoData.accountInfo.level).AchievementRate;
                        }
                        else
                        {
                            itemAchieveCounts = 1;
                        }
                        _lblRewardItem[count + (info.Data.AccountEXP == 0 ? 0 : 1)].text = (info.Data.ItemCount[count]*(itemAchieveCounts)).ToString();
                    }
				}
			}
			else
			{
				Debug.Log ("Please Check AchievementUI_Slot RewardIcons");
			}


            // Counts above ConditionCount are treated as complete too.
            if (info.Data.ConditionCount <= info.count )
            {
                if (_btnGoTo)
                {
                    _btnGoTo.isEnabled = false;
                    // Only MissionType 2 keeps the disabled go-to button visible.
                    if (info.Data.MissionType != 2)
                    {
                        _btnGoTo.gameObject.SetActive(false);
                    }
                }
                if (_objBar != null)
                {
                    if (_objBar.activeSelf)
                    {
                        _objBar.gameObject.SetActive(false);
                    }
                }

                // reward true means the reward can still be claimed. Otherwise the clear stage is
                // shown over the reward stage and the claim button is disabled with the done text.
                if (info.reward)
                {
                    _stages[(int)StageType.kReward].gameObject.SetActive(true);
                    _stages[(int)StageType.kClear].gameObject.SetActive(false);

                    _btnReward.isEnabled = true;
                    _txtAchiveCount.text = InGameMessageTable.GetPropertyFromLanguage("_lblAchieveSlotCountComplete");
                    _lblBtnReward.text = InGameMessageTable.GetPropertyFromLanguage("_lblAchieveSlotReward");
                }
                else
                {
                    _stages[(int)StageType.kReward].gameObject.SetActive(true);
                    _stages[(int)StageType.kClear].gameObject.SetActive(true);

                    _btnReward.isEnabled = false;
                    _txtAchiveCount.text = InGameMessageTable.GetPropertyFromLanguage("_lblAchieveSlotCountComplete");
                    _lblBtnReward.text = InGameMessageTable.GetPropertyFromLanguage("_lblAchieveSlotRewardDone");
                }
            }
            else
            {
                if (_btnGoTo)
                {
                    // If isJump is not 1, the button is only disabled and its active state is left
                    // unchanged.
                    if(info.Data.isJump == 1)
                    {
                        _btnGoTo.isEnabled = true;
                        if (info.Data.MissionType != 2)
                        {
                            _btnGoTo.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        _btnGoTo.isEnabled = false;
                    }
                }

                _btnReward.isEnabled = false;
                _lblBtnReward.text = InGameMessageTable.GetPropertyFromLanguage("_lblAchieveSlotReward");

                _stages[(int)StageType.kReward].gameObject.SetActive(false);
                _stages[(int)StageType.kClear].gameObject.SetActive(false);

                if (_objBar != null)
                {
                    if (!_objBar.activeSelf)
                    {
                        _objBar.gameObject.SetActive(true);
                    }
                }

                if (_imgAchiveBar != null)
                {
                    // Example: 3 of 10 gives a fill of 0.3.
                    float fillAmount = info.count / (float)info.Data.ConditionCount;
                    _imgAchiveBar.fillAmount = fillAmount;
                }

                if(_lblBarCount != null)
                {
                    _lblBarCount.text = string.Format("{0} / {1}", info.count.ToString("N0"), info.Data.ConditionCount.ToString("N0"));
                }

                _txtAchiveCount.text = InGameMessageTable.GetPropertyFromLanguage("_lblAchieveSlotCount");
            }
        }
    }

    /// <summary>
    /// Only sends the claim request; the slot's display is not changed here.
    /// </summary>
    public void OnClickGetReward()
    {
        if(AchieveStorage.Instance != null && _info != null)
        {
            AchieveStorage.Instance.Send_C2S_Achieve_Reward(_info.id);
        }
    }

    /// <summary>
    /// The achievement screen is hidden first, then the screen matching Data.JumpType is opened.
    /// </summary>
    public void OnClickGoTo()
    {
        if (_info != null && AchievementUI.Instance != null)
        {
            Debug.Log("SlotJumpType = " + (SlotJumpType)_info.Data.JumpType);
            AchievementUI.Instance.Hide();
            switch ((SlotJumpType)_info.Data.JumpType)
            {
                case SlotJumpType.kQuestSpecified:      //(1, "지정한 일반 모험의 n스테이지를 N회 완료"),
                    // A target stage beyond the next playable one (cleared index + 1) is clamped
                    // to it, e.g. target 30 with 12 cleared opens stage 13.
                    if (_info.Data.ConditionDetail > UserInfo.Instance.UserInfoData.adv_clear_index + 1)
                    {
                        ShowQuestReadyUI(UserInfo.Instance.UserInfoData.adv_clear_index + 1, false);
                    }
                    else
                    {
                        ShowQuestReadyUI(_info.Data.ConditionDetail, false);
                    }
                    break;
                case SlotJumpType.kQuestSpecifiedElite:    //(2, "지정한 정예 모험의 n스테이지를 N회 완료"),
                    if (_info.Data.ConditionDetail > UserInfo.Instance.UserInfoData.eliteClearIndex + 1)
                    {
                        ShowQuestReadyUI(UserInfo.Instance.UserInfoData.eliteClearIndex + 1, true);
                    }
                    else
                    {
                        ShowQuestReadyUI(_info.Data.ConditionDetail, true);
                    }
                    break;
                // The "latest" jumps always open the stage right after the last cleared one.
                case SlotJumpType.kQuestLatest:    //(3, "최신 일반 모험 n스테이지를 N회 완료"),
                    ShowQuestReadyUI(UserInfo.Instance.UserInfoData.adv_clear_index + 1, false);
                    break;
                case SlotJumpType.kQuestLatestElite:    //(4, "최신 정예 모험 n스테이지를 N회 완료"),
                    ShowQuestReadyUI(UserInfo.Instance.UserInfoData.eliteClearIndex + 1, true);
                    break;
                case SlotJumpType.kChallege:    //(5, "도전 모험을 N회 완료"),
                    TownLobbyUI.Instance.OnClickFasterChallengeBut();
                    break;
                case SlotJumpType.kPvpTeam:    //(6, "용사 대결을 N회 완료"),
                    TownLobbyUI.Instance.Hide();
                    PvpModeUI.Instance.Show();
                    PvpModeUI.Instance.OnClickKnightDuel();
                    break;
                case SlotJumpType.kPvpArena:    //(7, "자유 대결을 N회 완료"),
                    TownLobbyUI.Instance.OnClickFreeBattleBut();
                    break;
                case SlotJumpType.kTownPveLatest:    //(8, "일반 영지 방어전 N회 완료"),
                    TownLobbyUI.Instance.OnTownBattleLobbyClick();
                    TownBattleModeUI.Instance.OnTownBattlePVEClick();
                    break;
                case SlotJumpType.kTownBattle:    //(9, "최신 영지 방어전 N회 완료"),
                    TownLobbyUI.Instance.OnTownBattleLobbyClick();
                    TownBattleModeUI.Instance.OnTownBattlePVPClick();
                    break;
                case SlotJumpType.kHeroManagement:    //(10, "용사 레벨을 N회 강화"),
                    TownLobbyUI.Instance.OnClickHeroManagement();
                    break;
                case SlotJumpType.kCastleInfo:    //(11, "사령관 레벨을 N회 강화"),
                    ShowTownUI(TownObjectTypeEnum.kCastle);
                    break;
                // Gate jump types map one step down in TownObjectTypeEnum: main to kGate1, east to
                // kGate2, west to kGate3, south to kGate4.
                case SlotJumpType.kTownGateMain:    //(12, "중앙 성문 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kGate1);
                    break;
                case SlotJumpType.kTownGate1:    //(13, "동쪽 성문 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kGate2);
                    break;
                case SlotJumpType.kTownGate2:    //(14, "서쪽 성문 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kGate3);
                    break;
                case SlotJumpType.kTownGate3:    //(15, "남쪽 성문 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kGate4);
                    break;
                case SlotJumpType.kSmith:    //(16, "용사의 문을 N회 강화"),
                    ShowTownUI(TownObjectTypeEnum.kForge);
                    break;
                case SlotJumpType.kLeather:    //(17, "상점의 문 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kSkin);
                    break;
                case SlotJumpType.kMine:    //(18, "마법 광물 채굴소 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kMine);
                    break;
                case SlotJumpType.kElixir:    //(19, "마법 약제상 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kMagic);
                    break;
                case SlotJumpType.kAttribute:    //(20, "용사의 나무 강화 N회 수행"),
                    ShowTownUI(TownObjectTypeEnum.kTree);
                    break;
                case SlotJumpType.kFriend:    //(21, "친구 N명 추가"),
                    TownLobbyUI.Instance.OnFriendButtonClick();
                    break;
                case SlotJumpType.kGuild:    //(22, "길드 생성"),
                    TownLobbyUI.Instance.OnGuildButtonClick();
                    break;
                case SlotJumpType.kMaze:    //(23, "미궁 N층 탐색"),
                    break;
                case SlotJumpType.kItemIven:    // 장비 N 회 강화 (24, "장비 N회 강화"),
                    TownLobbyUI.Instance.OnItemInvenButtonClick();
                    break;
                case SlotJumpType.kMolong:      // 마롱의 주머니 N 회 획득 (25, "마롱의 주머니 N회 획득"),
                    TownLobbyUI.Instance.OnHelpLongButtonClick();
                    break;
            }
        }
    }

    /// <summary>
    /// A qid beyond the next playable stage shows the not-open message and stops. An id missing
    /// from the quest table only logs an error.
    /// </summary>
    private void ShowQuestReadyUI(int qid, bool isElite)
    {
        if (isElite)
        {
            if (UserInfo.Instance.UserInfoData.eliteClearIndex + 1 < qid)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Adventure_CommonStage_NotOpen"));
                return;
            }
        }
        else
        {
            if (UserInfo.Instance.UserInfoData.adv_clear_index + 1 < qid)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Adventure_CommonStage_NotOpen"));
                return;
            }
        }


        if (Table<QuestTableData>.GetProperty(qid) != null)
        {
            if(isElite)
            {
                QuestManager.Instance.questType = QuestType.Elite;
                QuestLobbyUI.Instance.SetLastEliteIndex(qid);
                QuestLobbyUI.Instance.ChangeQuestType(QuestType.Common);
                QuestLobbyUI.Instance.GotoEliteLevel(null);
            }
            else
            {
                QuestManager.Instance.questType = QuestType.Common;
                QuestLobbyUI.Instance.SetLastCommonIndex(qid);
                QuestLobbyUI.Instance.ChangeQuestType(QuestType.Elite);
                QuestLobbyUI.Instance.GotoCommonLevel(null);
            }
            TownLobbyUI.Instance.OnAdventureLobbyClick();
            // Stage buttons are addressed by their position within a group of ten: qid 23 gives
            // index 2.
            QuestStageButton.ShowQuestReady((qid - 1) % 10);
        }
        else
        {
            Debug.LogError("Wrong Quest ID");
        }
    }

    /// <summary>
    /// Opens the first town object of the given type. If none matches, nothing opens. Every entry
    /// needs its tableData set.
    /// </summary>
    private void ShowTownUI(TownObjectTypeEnum _objType)
    {
        TownObjectInfo[] objectInfos = TownInfo.Instance.TownInfoData.town_objects;
        int len = objectInfos.Length;
        for(int count = 0; count < len; ++count)
        {
            if(objectInfos[count].tableData.TownObjectType == _objType)
            {
                TownObject.Instance.ShowTownUI(objectInfos[count].uid);
                break;
            }
        }
    }

	/// <summary>
	/// The reward stage is hidden first and shown again only once count reaches ConditionCount; in
	/// that case the bar fill is left as it was. Buttons and the clear stage are not touched. info
	/// and its Data must not be null.
	/// </summary>
	public void UpdateProgress(AchieveInfo info)
	{
		if (_stages[(int)StageType.kReward].gameObject.activeSelf) 
		{
			_stages[(int)StageType.kReward].gameObject.SetActive(false);
		}

		if (info.count < info.Data.ConditionCount)
        {
            if (_imgAchiveBar != null)
            {
                float fillAmount = info.count / (float)info.Data.ConditionCount;
                _imgAchiveBar.fillAmount = fillAmount;
            }

            if (_lblBarCount != null)
            {
                _lblBarCount.text = string.Format("{0} / {1}", info.count.ToString("N0"), info.Data.ConditionCount.ToString("N0"));
            }
        }
        else
        {
            _stages[(int)StageType.kReward].gameObject.SetActive(true);

            if (_lblBarCount != null)
            {
                _lblBarCount.text = string.Format("{0} / {1}", info.count.ToString("N0"), info.Data.ConditionCount.ToString("N0"));
            }
        }
    }
}
