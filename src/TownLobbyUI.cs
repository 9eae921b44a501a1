/*
 * Runs the town lobby screen. It spawns and refreshes the town's building objects from TownInfo,
 * shows currency, key-charge and badge indicators, unlocks menu buttons by account level, and
 * routes button clicks to other screens before hiding itself. Show is the entry point: it
 * activates the object, which runs Start the first time and OnEnable every time, requests
 * inventory and new-sign data, and rebuilds buildings through UpdateTownObjectInfo and
 * TownSceneLoadComplete, which calls Show back. Server replies arrive through handlers registered
 * in Start, chiefly Recv_S2C_Lobby_NewSign, which decodes a bit mask into badges. An opening
 * coroutine orders the first-display popups, while Update, a ten-second polling coroutine and a
 * one-minute timer keep the screen current until Hide stops them and destroys the buildings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Other screens reach this component through the static Instance set in Awake and call its methods
/// directly.
/// </summary>
public class TownLobbyUI : MonoBehaviour
{
	/// <summary>
	/// Number of bits read from the new-sign mask. It only sizes _newSigns, and the receive loop
	/// uses nothing of that array but its length.
	/// </summary>
	private const int SIGN_ALL_TYPE = 6;
	/// <summary>
	/// Bit positions in S2C_Lobby_NewSign.newSign, from bit 0 (mail) up to bit 5 (friend); a bit
	/// set to 1 turns the matching badge on.
	/// </summary>
	private const int SIGN_MAIL = 0;
	private const int SIGN_ACHIEVEMENT = 1;
	private const int SIGN_MAIL_EXIST = 2;
	private const int SIGN_FRIEND_REQUEST = 3;
	private const int SIGN_FRIEND_REQUEST_EXIST = 4;
	private const int SIGN_FRIEND = 5;
	private const int UPDATE_SIGN = 100;
	/// <summary>
	/// Passed to WaitUntilRecvData to make it wait for both hero and item inventories and then open
	/// the hero equipment screen.
	/// </summary>
	private const int UPDATE_INVEN = 200;
	/// <summary>
	/// Set in Awake; because it is static, the last instance woken replaces any earlier one.
	/// </summary>
	public static TownLobbyUI Instance;

	/// <summary>
	/// Interval in seconds between On_DaoJiShi refreshes, measured in Update from lastseconds while
	/// flag is true.
	/// </summary>
	private float seconds = 60f;
	private float lastseconds;
	public bool isFirstShow = true;
	/// <summary>
	/// True while the once-a-minute refresh runs; Show sets it, and Hide and On_Container clear it.
	/// </summary>
	private bool flag;

	/// <summary>
	/// Live building objects in the order they were created from town_objects; UpdateTownObjectInfo
	/// compares and updates them by that position.
	/// </summary>
	private List<TownObject> _townObjectList = new List<TownObject>();
	private bool[] _newSigns = new bool[SIGN_ALL_TYPE];

	public GameObject Container;
	public UILabel lbl_OccupationPeople;
	public UILabel lbl_HaveOccupation;
	public UILabel _label_Material_Forge;
	public UILabel _label_Material_Magic;
	public UILabel _label_Material_Mine;
	public UILabel _label_Material_Skin;
	public UILabel _label_Material_Tree;
	public UILabel _label_Protuction_Level;
	public UILabel _label_Protuction_ExpRate;
	public UISprite _filledSprite_Production_Exp;
	public UISprite _sprite_Lock;
	public UISprite _pvp_sprite_Lock;
	public UILabel _staticLabel_Friend;
	public UILabel _staticLabel_Hero;
	public UILabel _staticLabel_Achievement;
	public UILabel _staticLabel_Shop;
	public UILabel _staticLabel_Draw;
	public UILabel _staticLabel_Challenge;
	public UILabel _staticLabel_Adventure;
	public UILabel _staticLabel_PvpBattle;
	public UILabel _staticLabel_Event;
	public UILabel _staticLabel_Castle;
	public UILabel _staticLabel_ItemInven;
	public UILabel _staticLabel_Guild;
	public UILabel _staticLabel_ProtectedShild;
	public UILabel _staticLabel_Picture;
	public UILabel _staticLabel_TownBattle;
	public UILabel _staticLabel_Leather;
	public UILabel _staticLabel_Magic;
	public UILabel _staticLabel_Mine;
	public UILabel _staticLabel_Smithy;
	public UILabel _staticLabel_Wood;
	public UILabel _staticLabel_TownMakeItem;
	public UILabel _staticLabel_TownPetSetting;
	public UILabel _staticLabel_TownSetting;
	public UILabel _staticLabel_MagicShop;
	public UILabel _staticLabel_MailBox;
	public UILabel _label_ProtectiveTime;
	public GameObject _protectiveOnObj;
	public GameObject _protectiveOffObj;

	public UILabel _txtProtectiveToolTip;
	public UILabel _txtKeyToolTip;
	public UILabel _txtGemToolTip;
	public UILabel _txtGoldToolTip;
	public UILabel _txtPointToolTip;

	public UILabel _gemLabel;
	public UILabel _goldLabel;
	public UILabel _friendshipPointLabel;
	public UILabel _ppLabel;

	public GameObject _townLobbyUI;
	public bool _isUpdate = false;
	public Animation _subMenuAnimation;
	public GameObject _effAccountLevelup;
	public GameObject _effLockOpen;
	public UISprite[] _spriteNewFriends;
	public UISprite[] _spriteNewAchievements;
	public UISprite _spriteNewInventory;
	public UISprite _spriteNewHero;
	public UISprite SpriteNewActivity;
	public UISprite SpriteNewDraw;
	public GameObject _txtActivityTip;

	/// <summary>
	/// Last lobby new-sign reply, returned by GetNewSign; it is stored even when IsPvpAndBossTime
	/// makes the handler skip applying it.
	/// </summary>
	private S2C_Lobby_NewSign _prLobbyNewSign;
	/// <summary>
	/// update_time from the last new-sign reply, sent back with the next request; while it is 0 the
	/// request uses AchieveStorage's time instead.
	/// </summary>
	private long _signUpdateTime = 0;
	/// <summary>
	/// Copies the achievement bit of the last applied new-sign reply; when true,
	/// CheckAccountLevelup opens the achievement notice.
	/// </summary>
	private bool _isAchieveReward;


	public bool IsAchieveReward
	{
		get { return _isAchieveReward; }
	}

	public bool _isStartTutorial = false;
	private GameObject _protectiveShildEffectObj;
	public GameObject _shopEventObj;
	public GameObject _townBattleEventObj;
	public GameObject _heroEventObj;
	public GameObject _ItemEventObj;
	public GameObject _FirstPayObj;
	/// <summary>
	/// Becomes true only after the looted-history window actually opened, so the check repeats on
	/// later openings until it does.
	/// </summary>
	private bool _isShowRecentLogoutLootedHistory;
	public UIButton _btnEventShop;
	public UIButton _eventCollectButton;
	public UIToggle _buttonGoogle_Play;
	public GameObject _subMenuObj;
	public UIToggle _subMenuToggle;

	public Animation FxCloudAnimation;
	public Animation OpenAnimation;
	public GameObject EventNewImageObj;
	public GameObject EventListButtonObj;
	public GameObject AdvQuestEventObj;

	/// <summary>
	/// Castle grade seen at the last build; 0 means none seen yet, so the first castle only records
	/// its grade.
	/// </summary>
	private int saveCastleLevel = 0;
	/// <summary>
	/// Set when a rebuilt castle's grade differs from saveCastleLevel; PlayTutorial or
	/// UpdateTownObjectInfo consume it to play the level-up animation once.
	/// </summary>
	private bool isCastleLevelUp = false;
	/// <summary>
	/// Highest grade seen per building type, indexed by TownObjectType minus 1, so types 1 to 15
	/// fit; 0 means the type has not been seen yet.
	/// </summary>
	private int[] saveTownObjectLevel = new int[15];

	/// <summary>
	/// Suffix appended to an item uid to form the PlayerPrefs key whose nonzero value marks the
	/// item as already seen.
	/// </summary>
	public string KEY_ITEM_UPDATE_TIME = "_ItemListUpdateLastTime";

	public UILabel labelAttendance;
	public UILabel labelHelpLong;
	public UILabel labelFirstPay;
	public UILabel labelEvent;
	public UILabel labelGuid;
	public UILabel labelRank;

	public int invenCountBefore = 0;

	public GameObject _shopLockActive;
	public GameObject _rollSubtitles;
	public UILabel _rollLabels;
	private TweenPosition _rollPosition;

	public UILabel StaticActivityText;
	public GameObject _trialOpenLock;
	public UISprite _spriteNewSignShop;
	public UISprite challengeLock;
	public GameObject[] UIEffects;
	public GameObject _vipButton;
	public UISprite SpriteGuildLock;
	public UISprite _spriteExtend;
	public UIButton[] _btnsInExtend;
	public UISprite _spriteRewardNewSign;
	/// <summary>
	/// Whether the extendable button group is currently open; OnClickExtendButton flips it.
	/// </summary>
	private bool isShow = true;

	/// <summary>
	/// PlayerPrefs keys for one-time unlock effects. A missing key reads as 1, meaning not yet
	/// played, and each key is set to 0 once its effect has played.
	/// </summary>
	public string KEY_SHOP_UNLOCK = "_QuestUnlockShopOpen";
	public string KEY_TRIAL_UNLOCK = "_TrialUnlockOpen";
	public string KEY_TEAMMATCH_UNLOCK = "TeamMatchUnlockOpen";
	public string KEY_PVP_UNLOCK = "PVPUnLockOpen";

	/// <summary>
	/// Becomes true once PlayOpenAnimation reaches its end; until then Show leaves the lock-open
	/// effects to that coroutine.
	/// </summary>
	private bool b_IsStartFunEnd = false;
	/// <summary>
	/// When true, the next new-sign reply is stored but not applied, and the flag is cleared.
	/// </summary>
	public bool IsPvpAndBossTime = false;

	/// <summary>
	/// Shortcut buttons for timed activities. ShowWorldBoss fills slot 1 and then slot 0, so the
	/// array needs at least two entries.
	/// </summary>
	public GameObject[] butBoss;

	/// <summary>
	/// All limited-time activity rows, followed by the same rows split by ToolTip value 1 to 4 into
	/// boss, hunting, guild and free battle lists; InitFasterFunction fills them.
	/// </summary>
	public List<LimitTimeActivityTableData> tableActivity;
	public List<LimitTimeActivityTableData> tableBoss;
	public List<LimitTimeActivityTableData> tableHunting;
	public List<LimitTimeActivityTableData> tableGuid;
	public List<LimitTimeActivityTableData> tableFreeBattle;

	public Vector3[] tempPos;

	public int upTownCount = 0;
	public UISlider upSlider;
	public UILabel upSliderCount;

	public UILabel StaticLabelIDBinding;
	public IDBindingUI UIBinding;
	public UILabel StaticLabelGuess;

	/// <summary>
	/// Deactivating the object here means Unity holds back Start until the first SetActive(true),
	/// which Show performs.
	/// </summary>
	private void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);

		_rollSubtitles.SetActive(false);
		if (_effLockOpen != null)
		{
			_effLockOpen.gameObject.SetActive(false);
		}

		labelAttendance.text = InGameMessageTable.GetPropertyFromLanguage("Sign-in");
		labelEvent.text = InGameMessageTable.GetPropertyFromLanguage("Notice");
		labelGuid.text = InGameMessageTable.GetPropertyFromLanguage("GuildIcon");
		labelRank.text = InGameMessageTable.GetPropertyFromLanguage("Ranking_TitleText");

		// The VIP button is hidden when the IsAppStore note reads true; bool.Parse accepts only
		// true or false text, in any letter case, and throws on anything else.
		_vipButton.SetActive(!bool.Parse(Table<GlobalTableData>.GetProperty("IsAppStore").StringNote));

		StaticLabelIDBinding.text = InGameMessageTable.GetPropertyFromLanguage("JP_BindOnAccount");
		// The binding label's parent is shown only when the socket reports a changed login state.
		if(ClientSocket.Instance.IsChangeLoginState)	StaticLabelIDBinding.transform.parent.gameObject.SetActive(true);
		else 									StaticLabelIDBinding.transform.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Reads rows by grade from 10001 up to 10000 plus the table's row count, so the grades must
	/// run without gaps from 10001. For a three-row table it reads 10001, 10002 and 10003. Each row
	/// goes into a per-type list by its ToolTip value; rows with any other value stay only in
	/// tableActivity.
	/// </summary>
	void InitFasterFunction()
	{
		tableActivity = new List<LimitTimeActivityTableData>();
		tableBoss = new List<LimitTimeActivityTableData>();
		tableHunting = new List<LimitTimeActivityTableData>();
		tableGuid = new List<LimitTimeActivityTableData>();
		tableFreeBattle= new List<LimitTimeActivityTableData>();
		for (int i=1;i <= Table<LimitTimeActivityTableData>.TableList.Count ;i++)
		{
			tableActivity.Add(LimitTimeActivityTable.GetPropertyFromGrade(10000+i));
			if(tableActivity[i-1].ToolTip ==1)
			{
				tableBoss.Add(tableActivity[i - 1]);
			}
			if (tableActivity[i - 1].ToolTip == 2)
			{
				tableHunting.Add(tableActivity[i - 1]);
			}
			if (tableActivity[i - 1].ToolTip == 3)
			{
				tableGuid.Add(tableActivity[i - 1]);
			}
			if (tableActivity[i - 1].ToolTip == 4)
			{
				tableFreeBattle.Add(tableActivity[i - 1]);
			}
		}
	}

	/// <summary>
	/// Two daily boss windows parsed from the first two boss rows. A start and end still at the
	/// default DateTime never contain the current time.
	/// </summary>
	DateTime startFasterBoss1;
	DateTime endFasterBoss1;
	DateTime startFasterBoss2;
	DateTime endFasterBoss2;

    /// <summary>
    /// Splits each row's ActivityTime at its middle: for a length L, the start is the first L/2
    /// characters and the end is L/2 characters from index L/2 + 1, skipping one separator. With L
    /// = 11 that gives characters 0 to 4 and 6 to 10. With an even length the end would run one
    /// character past the string, and Substring throws. The method needs at least two boss rows.
    /// </summary>
    public void IsFasterWorldBossTime()
	{		
		string tempTableTime = tableBoss[0].ActivityTime;
		string startTableTime =tempTableTime.Substring(0, tempTableTime.Length/2);
		string endTableTime = tempTableTime.Substring(tempTableTime.Length/2 + 1, tempTableTime.Length/2);
		// If a half holds only a time of day, DateTime.Parse attaches today's date, so the window
		// applies to the current day.
		startFasterBoss1= System.DateTime.Parse(startTableTime);
		endFasterBoss1= System.DateTime.Parse(endTableTime);

		string tempTableTime1 = tableBoss[1].ActivityTime;
		string startTableTime1 = tempTableTime1.Substring(0, tempTableTime1.Length / 2);
		string endTableTime1 = tempTableTime1.Substring(tempTableTime1.Length / 2 + 1, tempTableTime1.Length / 2);
		startFasterBoss2 = System.DateTime.Parse(startTableTime1);
		endFasterBoss2 = System.DateTime.Parse(endTableTime1);
	}

	/// <summary>
	/// Shows at most two shortcut buttons, by priority. An open boss window takes slot 1, then an
	/// open free-battle window, then the guild window on a guild day, each taking the next lower
	/// slot until slot 0 is used. Example: with the boss window closed and both others open, free
	/// battle gets slot 1 and guild gets slot 0. It relies on the free-battle and guild windows
	/// having been parsed, which Start does first; On_DaoJiShi repeats it each minute.
	/// </summary>
	public void ShowWorldBoss()
	{
		for (int num = 0; num < butBoss.Length; num++)
		{
			butBoss[num].SetActive(false);
		}
		int slot = 1;
		if ((System.DateTime.Now >= startFasterBoss1 && System.DateTime.Now <= endFasterBoss1) || (System.DateTime.Now >= startFasterBoss2 && System.DateTime.Now <= endFasterBoss2))
		{
			// Each filled slot gets the row's icon as its normal sprite, its tip text on the child
			// label, and the matching table name in enterFunction.
			butBoss[slot].GetComponent<UIButton>().normalSprite = tableBoss[0].ActivityIcon;
			GameObject labelText = butBoss[slot].transform.FindChild("Text_Button_Lobby_Hero").gameObject;
			labelText.GetComponent<UILabel>().text = tableBoss[0].ActivityTip;
			butBoss[slot].SetActive(true);
			butBoss[slot].GetComponent<FasterActivetyFunction>().enterFunction = "tableBoss";
			slot--;
		}
		if (slot >= 0)
		{
			if ((System.DateTime.Now >= startFasterFree1 && System.DateTime.Now <= endFasterFree1) || (System.DateTime.Now >= startFasterFree2 && System.DateTime.Now <= endFasterFree2))
			{
				butBoss[slot].GetComponent<UIButton>().normalSprite = tableFreeBattle[0].ActivityIcon;
				GameObject labelText = butBoss[slot].transform.FindChild("Text_Button_Lobby_Hero").gameObject;
				labelText.GetComponent<UILabel>().text = tableFreeBattle[0].ActivityTip;
				butBoss[slot].GetComponent<FasterActivetyFunction>().enterFunction = "tableFreeBattle";
				butBoss[slot].SetActive(true);
				slot--;
			}
		}
		if (slot >= 0)
		{
			if (System.DateTime.Now >= startFasterGuid1 && System.DateTime.Now <= endFasterGuid1)
			{
				if (isGuildDay == true)
				{
					butBoss[slot].GetComponent<UIButton>().normalSprite = tableGuid[0].ActivityIcon;
					GameObject labelText = butBoss[slot].transform.FindChild("Text_Button_Lobby_Hero").gameObject;
					labelText.GetComponent<UILabel>().text = tableGuid[0].ActivityTip;
					butBoss[slot].GetComponent<FasterActivetyFunction>().enterFunction = "tableGuid";
					butBoss[slot].SetActive(true);
					slot--;
				}

			}
		}
	}

	DateTime startFasterHunt1;
	DateTime endFasterHunt1;
	DateTime startFasterHunt2;
	DateTime endFasterHunt2;
	/// <summary>
	/// Applies the same split as IsFasterWorldBossTime to the first two hunting rows. Start does
	/// not call it, and ShowWorldBoss does not read these fields.
	/// </summary>
	public void IsFasterHuntingTime()
	{
		string tempTableTime = tableHunting[0].ActivityTime;
		string startTableTime = tempTableTime.Substring(0, tempTableTime.Length / 2);
		string endTableTime = tempTableTime.Substring(tempTableTime.Length / 2 + 1, tempTableTime.Length / 2);
		startFasterHunt1 = System.DateTime.Parse(startTableTime);
		endFasterHunt1 = System.DateTime.Parse(endTableTime);

		string tempTableTime1 = tableHunting[1].ActivityTime;
		string startTableTime1 = tempTableTime1.Substring(0, tempTableTime1.Length / 2);
		string endTableTime1 = tempTableTime1.Substring(tempTableTime1.Length / 2 + 1, tempTableTime1.Length / 2);
		startFasterHunt2 = System.DateTime.Parse(startTableTime1);
		endFasterHunt2 = System.DateTime.Parse(endTableTime1);
	}

	DateTime startFasterFree1;
	DateTime endFasterFree1;
	DateTime startFasterFree2;
	DateTime endFasterFree2;
	/// <summary>
	/// Applies the same split to the first two free-battle rows; ShowWorldBoss reads the result.
	/// </summary>
	public void IsFasterFreeBattleTime()
	{
		string tempTableTime = tableFreeBattle[0].ActivityTime;
		string startTableTime = tempTableTime.Substring(0, tempTableTime.Length / 2);
		string endTableTime = tempTableTime.Substring(tempTableTime.Length / 2 + 1, tempTableTime.Length / 2);
		startFasterFree1 = System.DateTime.Parse(startTableTime);
		endFasterFree1 = System.DateTime.Parse(endTableTime);

		string tempTableTime1 = tableFreeBattle[1].ActivityTime;
		string startTableTime1 = tempTableTime1.Substring(0, tempTableTime1.Length / 2);
		string endTableTime1 = tempTableTime1.Substring(tempTableTime1.Length / 2 + 1, tempTableTime1.Length / 2);
		startFasterFree2 = System.DateTime.Parse(startTableTime1);
		endFasterFree2 = System.DateTime.Parse(endTableTime1);
	}

	DateTime startFasterGuid1;
	DateTime endFasterGuid1;
	bool isGuildDay;
	/// <summary>
	/// An ActivityDay of 8 in the first guild row makes every day a guild day. Otherwise a day
	/// counts if any row's ActivityDay equals today's DayOfWeek number, from Sunday 0 to Saturday
	/// 6. Nothing here sets isGuildDay back to false, and only the first row's time window is
	/// parsed.
	/// </summary>
	public void IsFasterGuidTime()
	{
		if (tableGuid[0].ActivityDay == 8)
		{
			isGuildDay = true;
		}
		else
		{
			for (int num = 0; num < tableGuid.Count; num++)
			{
				if (Convert.ToInt32(System.DateTime.Now.DayOfWeek) == tableGuid[num].ActivityDay)
				{
					isGuildDay = true;
				}
			}
		}
		string tempTableTime = tableGuid[0].ActivityTime;
		string startTableTime = tempTableTime.Substring(0, tempTableTime.Length / 2);
		string endTableTime = tempTableTime.Substring(tempTableTime.Length / 2 + 1, tempTableTime.Length / 2);

		startFasterGuid1 = System.DateTime.Parse(startTableTime);
		endFasterGuid1 = System.DateTime.Parse(endTableTime);

	}

	/// <summary>
	/// Runs on the first activation. Some handlers are registered through other screens' Instance
	/// fields, so AccountUI and BigSizeEventPopupUI must already exist. The activity tables must be
	/// loaded before the window parsers run, and ShowWorldBoss must come after all of them.
	/// </summary>
	void Start()
	{
		if (TopInfoUI.Instance)
		{
			TopInfoUI.Instance.Show();
		}

		PacketManager.Instance.AddPacket(PacketType.Lobby_NewSign, Recv_S2C_Lobby_NewSign);
		PacketManager.Instance.AddPacket(PacketType.Account_Check_TownBattle, AccountUI.Instance.RecvCheckTownBattleJoin);
		PacketManager.Instance.AddPacket(PacketType.Account_Check_TeamBattle, AccountUI.Instance.RecvCheckTeamBattleJoin);
		PacketManager.Instance.AddPacket(PacketType.Event_Popup, BigSizeEventPopupUI.Instance.Recv_S2C_EventPopup);
		PacketManager.Instance.AddPacket(PacketType.knight_battle_notify, Recv_S2C_knight_battle_notify);
		PacketManager.Instance.AddPacket(PacketType.mines_battle_notify, Recv_S2C_mines_battle_notify);
		PacketManager.Instance.AddPacket(PacketType.town_capture_notify, Recv_S2C_town_capture_notify);
		PacketManager.Instance.AddPacket(PacketType.Town_Object_Place, Recv_S2C_Town_Object_Place);

		Localization();
		if(BigSizeEventPopupUI.Instance != null)
		{
			BigSizeEventPopupUI.Instance.Send_C2S_EventPopup(BigSizeEventPopupUI.EventPopupCallPlace.kTownLobby);
		}

		StartCoroutine(PlayOpenAnimation());

		InitFasterFunction();
		IsFasterWorldBossTime();
		IsFasterFreeBattleTime();
		IsFasterGuidTime();
		ShowWorldBoss();
	}

	public void SetVisibleEventListButton()
	{
		EventListButtonObj.SetActive(UserInfo.Instance.IsActiveEventCount() > 0);
	}

	/// <summary>
	/// Orders what the player sees on first display. Each stage polls a screen's Instance until the
	/// previous popup closes, so the order is: event popup, looted history with the cloud opening,
	/// announcement, daily reward, first recharge, activity screen, and finally tutorial and lock
	/// effects. Show's StopAllCoroutines ends it early unless ActivityUIManager.isShowFirstPay is
	/// set. Its last steps clear isFirstShow.
	/// </summary>
	private IEnumerator PlayOpenAnimation()
	{
		b_IsStartFunEnd = false;
		yield return new WaitForEndOfFrame();

		CheckFirstPay();
		WorldBossBattleManager.Instance.StartTimeInfo();
		PvpArenaManager.Instance.StartTimeInfo();

		// Polls every frame while the event popup is visible or still waiting for its reply, so
		// the opening animation starts only after it.
		while (BigSizeEventPopupUI.Instance.gameObject.activeInHierarchy || BigSizeEventPopupUI.Instance._isWaitPacket)
		{
			yield return new WaitForEndOfFrame();
		}

		//로그인시 약탈당한 결과가 있으면 유저에게 알림. 한번만 수행
		if (!_isShowRecentLogoutLootedHistory)
		{
			StopCoroutine(ShowRecentLogoutLootedHistory());
			StartCoroutine(ShowRecentLogoutLootedHistory());
		}

		// A guildID of "-1" skips the guild notice and altar requests.
		if(!ClientSocket.Instance._loginResult.guildID.Equals("-1"))
		{
			if(SociatyInfo.Instance != null)
			{
				SociatyInfo.Instance.Send_Guild_NoticeUI();
				SociatyInfo.Instance.Send_Guild_Atlar_Info();
			}
		}

		// The click lock covers the screen while the cloud and opening animations play, and is
		// released after they finish.
		ClickLockPanel.Instance.Show();
		if (FxCloudAnimation != null)
			FxCloudAnimation.Play("cloud_opening");
		if (OpenAnimation != null)
			OpenAnimation.Play();

		if (Camera.main != null)
		{
			Animation camAni = Camera.main.GetComponent<Animation>();
			if(camAni != null)
			{
				camAni.Play("LobbyCAM_Opening");
			}
		}

		if(ShopUI.Instance != null && ShopUI.Instance.gameObject.activeSelf)
		{
			ShopUI.Instance.gameObject.SetActive(false);
		}
		

		while ((FxCloudAnimation != null && FxCloudAnimation.isPlaying) ||
			(OpenAnimation != null && OpenAnimation.isPlaying))
		{
			yield return new WaitForEndOfFrame();
		}

		if(FxCloudAnimation != null)
		{
			// Destroys the cloud's parent object and nulls the field; from then on LateUpdate
			// hides the click lock every frame.
			Destroy(FxCloudAnimation.gameObject.transform.parent.gameObject);
			FxCloudAnimation = null;
		}

		if (OpenAnimation != null)
		{
			// Destroy here removes only the Animation component, not its GameObject.
			Destroy(OpenAnimation);
		}
		ClickLockPanel.Instance.Hide();

		while(LootedHistoryUI.Instance != null && LootedHistoryUI.Instance.gameObject.activeInHierarchy)
		{
			yield return new WaitForEndOfFrame();
		}
		ClickLockPanel.Instance.Hide();

		if (FxCloudAnimation != null)
		{
			FxCloudAnimation.gameObject.SetActive(false);
		}
		ClickLockPanel.Instance.Hide();

		// Opens the announcement; the next loop waits, polling every 0.1 seconds, until it closes.
		OnWebEventButtonClick();

		while(AnnouncementUI.Instance != null && AnnouncementUI.Instance.gameObject.activeInHierarchy)
		{
			yield return new WaitForSeconds(0.1f);
		}

		if (DailyRewardUI.Instance != null)
		{
			DailyRewardUI.Instance.Show();
		}

		while (DailyRewardUI.Instance != null && DailyRewardUI.Instance.gameObject.activeInHierarchy)
		{
			yield return new WaitForSeconds(0.1f);
		}

		// Accounts with an rmb of 0 that are at or above the activity open level get the
		// first-recharge window here. The next loop waits while FirstRechargeUI reports a click in
		// progress.
		if(ClientSocket.Instance._loginResult.rmb == 0 && UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("Activity_OpenLevel").Note)
		{
			Instance.OnFirstPayButtonClick();
		}

		while(FirstRechargeUI.Instance != null && FirstRechargeUI.Instance.isClickFirstRecharge)
		{
			yield return new WaitForEndOfFrame();
		}

		// For other accounts, the activity screen opens once ActivityInfo reports an update. If
		// that flag never becomes true, the coroutine waits here indefinitely, and the remaining
		// steps, including clearing isFirstShow, never run.
		if(ClientSocket.Instance._loginResult.rmb != 0)
		{
			if(ActivityInfo.Instance.IsUpdate)
			{
				ActivityInfo.Instance.IsUpdate = false;
				IsClickActivityButton = false;
				OnActivityButtonClick();
			}

			while(!ActivityInfo.Instance.IsUpdate)
			{
				yield return new WaitForSeconds(0.1f);
			}

			while(ActivityUIManager.Instance != null && ActivityUIManager.Instance.gameObject.activeInHierarchy)
			{
				yield return new WaitForSeconds(0.1f);
			}
		}

		// The tutorial starts only in the town lobby state, when no tutorial is playing and no
		// town unlock effect is pending.
		if(TutorialUI.Instance != null && TutorialUI.Instance.IsTutorial() && !TutorialUI.Instance.IsPlaying && 
			!MessageBoxUI.Instance._isLockAniPlayTown && TopInfoUI.Instance != null && TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownLobby)
		{
			TutorialUI.Instance.Play(TutorialUI.StartUIEnum.kTownLobbyUI, gameObject);
		}

		ClickLockPanel.Instance.Hide();
		townItemInvenNewsign();

		ClickLockPanel.Instance.Hide();

		isFirstShow = false;
		b_IsStartFunEnd = true;
		PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayTown, _effLockOpen);
		if (!MessageBoxUI.Instance._isLockAniPlayTown)  //타운 잠금 동시에 실행 불가
		{
			PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayShop, _effLockOpen ,true);
			PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayTrial, _effLockOpen, true);
		}


		// Walks the list by position and reads town_objects at the same index, so town_objects
		// must be at least as long as the list.
		TownObjectInfo[] townObjs = TownInfo.Instance.TownInfoData.town_objects;
		for (int i = 0; i < _townObjectList.Count; i++)
		{
			if (townObjs[i] != null)
			{
				_townObjectList[i]._objectUI.UpdateClickObjectPos();
			}
		}
	}

	/// <summary>
	/// An rmb of 0 shows the first-pay button directly, still subject to the level check. Any other
	/// value sends the activity request flagged as a first-recharge check.
	/// </summary>
	public void CheckFirstPay()
	{
		if (ClientSocket.Instance._loginResult.rmb == 0)
		{
			Instance.ShowFirstPayButton();
		}
		else
		{
			//충전 했는지 못했는지에 대한 패킷 요청.
			ActivityInfo.Instance.IsCheckFirstRecharge = true;
			ActivityInfo.Instance.Send_Activity_Info();
		}
	}

	/// <summary>
	/// Each label is overwritten only when it is assigned and the table returns non-empty text, so
	/// a missing translation leaves the prefab's text in place.
	/// </summary>
	private void Localization()
	{
		string tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_TownBattle");
		if (_staticLabel_TownBattle != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_TownBattle.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_txtTownLobby_ProtectiveToolTip");
		if (_txtProtectiveToolTip != null && !string.IsNullOrEmpty(tempString))
		{
			_txtProtectiveToolTip.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("TownLobby_txtKeyToolTip");
		if (_txtKeyToolTip != null && !string.IsNullOrEmpty(tempString))
		{
			_txtKeyToolTip.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("TownLobby_txtGemToolTip");
		if (_txtGemToolTip != null && !string.IsNullOrEmpty(tempString))
		{
			_txtGemToolTip.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("TownLobby_txtGoldToolTip");
		if (_txtGoldToolTip != null && !string.IsNullOrEmpty(tempString))
		{
			_txtGoldToolTip.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("TownLobby_txtPointToolTip");
		if (_txtPointToolTip != null && !string.IsNullOrEmpty(tempString))
		{
			_txtPointToolTip.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("DragonHelp");
		if (labelHelpLong != null && !string.IsNullOrEmpty(tempString))
		{
			labelHelpLong.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("RewardFor_FirstPay");
		if (labelFirstPay != null && !string.IsNullOrEmpty(tempString))
		{
			labelFirstPay.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Friend");
		if (_staticLabel_Friend != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Friend.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Hero");
		if (_staticLabel_Hero != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Hero.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Achievement");
		if (_staticLabel_Achievement != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Achievement.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Shop");
		if (_staticLabel_Shop != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Shop.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("Text_Tab1_ShopUI_Draw");
		if (_staticLabel_Draw != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Draw.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("RaidTitle");
		if (_staticLabel_Challenge != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Challenge.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Adventure");
		if (_staticLabel_Adventure != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Adventure.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpBattle");
		if (_staticLabel_PvpBattle != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_PvpBattle.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Event");
		if (_staticLabel_Event != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Event.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("StaticLabel_TownObject");
		if (_staticLabel_Castle != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Castle.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_ItemInven");
		if (_staticLabel_ItemInven != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_ItemInven.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("GuildIcon");
		if (_staticLabel_Guild != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_Guild.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("StaticLabel_ProtectedShild");
		if (_staticLabel_ProtectedShild != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_ProtectedShild.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Activity");
		if (_staticLabel_ProtectedShild != null && !string.IsNullOrEmpty(tempString))
		{
			StaticActivityText.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("RandomStoreName");
		if (_staticLabel_MagicShop != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_MagicShop.text = tempString;
		}

		tempString = InGameMessageTable.GetPropertyFromLanguage("MailBox");
		if (_staticLabel_MailBox != null && !string.IsNullOrEmpty(tempString))
		{
			_staticLabel_MailBox.text = tempString;
		}

		// 용맥. 2016.11.24
		tempString = InGameMessageTable.GetPropertyFromLanguage("DragonGuessSize_Name");
		if (StaticLabelGuess != null && !string.IsNullOrEmpty(tempString))
		{
			StaticLabelGuess.text = tempString;
		}
	}

	void OnDestroy()
	{
		_townObjectList.Clear();
	}

	/// <summary>
	/// Runs on every activation. Below a feature's level from the global table, its lock sprite is
	/// shown and its button hidden; at or above that level, the reverse. Example: with
	/// TeamMatchAccountLevel at 20, a level-19 account sees the PvP lock and no PvP button. The
	/// guess object also needs DragonGuessSize_Switch to be nonzero.
	/// </summary>
	void OnEnable()
	{
		if (AccountUI.Instance != null)
		{
			AccountUI.Instance.SetAcountData();
		}

		if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("ArenaCustomsLevelLimit").Note)
		{
			_sprite_Lock.gameObject.SetActive(false);
		}
		else
		{
			_sprite_Lock.gameObject.SetActive(true);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("TeamMatchAccountLevel").Note)
		{
			_pvp_sprite_Lock.gameObject.SetActive(false);
		}
		else
		{
			_pvp_sprite_Lock.gameObject.SetActive(true);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("TranscriptOpenLevel").Note)
		{
			challengeLock.gameObject.SetActive(false);
		}
		else
		{
			challengeLock.gameObject.SetActive(true);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("TeamMatchAccountLevel").Note)
		{
			button_pvp.SetActive(true);
		}
		else
		{
			button_pvp.SetActive(false);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("ArenaCustomsLevelLimit").Note)
		{
			button_lvduo.SetActive(true);
		}
		else
		{
			button_lvduo.SetActive(false);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("TranscriptOpenLevel").Note)
		{
			button_fuben.SetActive(true);
		}
		else
		{
			button_fuben.SetActive(false);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("GuildLevelLimit").Note)
		{
			button_guild.SetActive(true);
		}
		else
		{
			button_guild.SetActive(false);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("DragonLevelopen").Note)
		{
			button_molong.SetActive(true);
		}
		else
		{
			button_molong.SetActive(false);
		}
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("MagicTrialLevelopen").Note)
		{
			button_magicTrial.SetActive(true);
		}
		else
		{
			button_magicTrial.SetActive(false);
		}
		if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("RankLevel").Note)
		{
			button_rank.SetActive(true);
		}
		else
		{
			button_rank.SetActive(false);
		}
		if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("Activity_OpenLevel").Note)
		{
			button_activity.SetActive(true);
		}
		else
		{
			button_activity.SetActive(false);
		}

		if (UserInfo.Instance.UserInfoData.accountInfo.level >= GlobalTable.GetNote("DragonGuessSize_Limit"))
		{
			if(GlobalTable.GetNote("DragonGuessSize_Switch") == 0)
			{
				ObjGuess.SetActive(false);
			}
			else
			{
				ObjGuess.SetActive(true);
			}
			
		}
		else
		{
			ObjGuess.SetActive(false);
		}

		// Starts with every press-and-hold tooltip hidden.
		OnReleaseProtectedShield();
		OnReleaseKeyToolTip();
		OnReleaseGemToolTip();
		OnReleaseGoldToolTip();
		OnReleasePointToolTip();


		// The new-sign request goes out only after the tutorial is cleared, with no SomeoneUI
		// open, and in the town lobby state. Show also sends one; Send_C2S_Lobby_NewSign returns
		// early while an earlier request is still reported as awaited.
		if ((TutorialUI.Instance == null || TutorialUI.Instance.IsClearTutorial()) &&
			(SomeoneUI.Instance == null || !SomeoneUI.Instance.IsEnable))
		{
			if (TopInfoUI.Instance && TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownLobby)
			{
                Send_C2S_Lobby_NewSign();
			}
		}

		// On the first display only, the mine, knight duel and town occupation queries are sent;
		// the mine query goes through BattleResEnter when it exists.
		if (isFirstShow)
		{
            Debug.Log("11111111111111111111111111111111111111111");
			if (BattleResEnter.Instance == null)
			{
				Send_C2S_BattleUserQuery();
			}
			else
			{
				BattleResEnter.Instance.Send_C2S_BattleUserQuery();
			}
			if(PvpTeamManager.Instance != null)
			{
				PvpTeamManager.Instance.Send_C2S_KnightDuel_Info();
			}
			if(TownInfo.Instance != null)
			{
				TownInfo.Instance.Send_C2S_Town_PredatoryOccupation();
			}
		}

		// On later displays the tutorial and castle level-up check run, unless the account screen
		// is handling a level-up.
		if (!isFirstShow && !AccountUI.Instance._isAccountLevelUp)
		{
			StopCoroutine(PlayTutorial());
			StartCoroutine(PlayTutorial());
		}


		if (AdvQuestUI.Instance != null)
		{
			AdvQuestUI.Instance.Hide();
		}

	}

	/// <summary>
	/// Show sets lastseconds to -61, so Time.time - lastseconds is at least 61 on the first frame
	/// and the refresh runs at once, then every 60 seconds after that. The activity tip is visible
	/// for the first five seconds of each ten-second real-time cycle and hidden for the next five.
	/// </summary>
	void Update()
	{
		if (flag && Time.time - lastseconds > seconds)
		{
			lastseconds = Time.time;
			On_DaoJiShi();
		}

		if (_txtActivityTip)
		{
			_txtActivityTip.SetActive(!(Time.realtimeSinceStartup % 10f > 5f));
		}
	}

	/// <summary>
	/// Polls every 0.01 seconds until no reply is awaited and no message box, event popup or daily
	/// reward is visible. It then shows the history to accounts of level 3 or more.
	/// </summary>
	private IEnumerator ShowRecentLogoutLootedHistory()
	{
		while (PacketManager.Instance._recvWaitPacketSeq.Count > 0 ||
			MessageBoxUI.Instance.gameObject.activeInHierarchy ||
			BigSizeEventPopupUI.Instance.gameObject.activeInHierarchy ||
			DailyRewardUI.Instance.gameObject.activeInHierarchy)
		{
			yield return new WaitForSeconds(0.01f);
		}

		if (UserInfo.Instance != null && UserInfo.Instance.UserInfoData != null &&
			UserInfo.Instance.UserInfoData.accountInfo != null && UserInfo.Instance.UserInfoData.accountInfo.level >= 3)
		{
			LootedHistoryUI.Instance.Show();
			if (LootedHistoryUI.Instance.gameObject.activeSelf)
			{
				_isShowRecentLogoutLootedHistory = true;
			}
		}
	}

#region TownClick
	/// <summary>
	/// Below ArenaCustomsLevelLimit, a message showing the required level appears; otherwise the
	/// town battle mode screen replaces the lobby.
	/// </summary>
	public void OnTownBattleLobbyClick()
	{
		if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("ArenaCustomsLevelLimit").Note)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("PlunderLimitAccountLevel"),
				Table<GlobalTableData>.GetProperty("ArenaCustomsLevelLimit").Note));
		}
		else
		{
			TownBattleModeUI.Instance.Show();
			Hide();
		}
	}

	public void OnTownBattleLobbyPvpClick()
	{
		if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("ArenaCustomsLevelLimit").Note)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("PlunderLimitAccountLevel"),
				Table<GlobalTableData>.GetProperty("ArenaCustomsLevelLimit").Note));
		}
		else
		{
			// Requests battle info; the PvP tab opens after a fixed 0.4-second delay rather than
			// on the reply, and the lobby hides.
			TownInfo.Instance.Send_C2S_Town_Battle_Info();
			StartCoroutine(WaitForBattleInfo());
		}
	}

	private IEnumerator WaitForBattleInfo()
	{
		yield return new WaitForSeconds(0.4f);
		TownBattleModeUI.Instance.OnTownBattlePVPClick();
		Hide();
	}

	public void TownLobbyUIObjectShow()
	{
		_townLobbyUI.SetActive(true);
		UpdateTownObjectInfo();
		UpdatePointLabel();

		if (!isFirstShow)
		{
			StopCoroutine(PlayTutorial());
			StartCoroutine(PlayTutorial());
		}
	}

	/// <summary>
	/// Starts the lobby tutorial if one is pending, and plays the castle level-up animation once if
	/// a rebuild flagged one. It then waits for the town unlock effect and that animation to
	/// finish, and reapplies the castle's info if a tutorial was pending. isTutorial is captured
	/// before the waits, so a tutorial that starts during them does not count.
	/// </summary>
	private IEnumerator PlayTutorial()
	{
		if (TopInfoUI.Instance != null && TutorialUI.Instance != null && TutorialUI.Instance.IsTutorial())
		{
			TutorialUI.Instance.Play(TutorialUI.StartUIEnum.kTownLobbyUI, gameObject);
		}

		TownObject castleObj = GetTownObject(TownObjectTypeEnum.kCastle);
		if (isCastleLevelUp)
		{
			isCastleLevelUp = false;

			if (castleObj != null && TopInfoUI.Instance != null && TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownLobby &&
				TutorialUI.Instance && !TutorialUI.Instance.IsPlaying)
			{
				castleObj.PlayAnimation("knight_levelup");
			}
		}

		bool isTutorial = TutorialUI.Instance != null && TutorialUI.Instance.IsTutorial() && !TutorialUI.Instance.IsPlaying;

		while (MessageBoxUI.Instance._isLockAniPlayTown)
		{
			yield return new WaitForSeconds(0.1f);
		}

		while (castleObj != null && castleObj.IsPlayingAni("knight_levelup"))
		{
			yield return new WaitForSeconds(0.1f);
		}

		if (isTutorial && castleObj != null)
		{
			castleObj.SetTownObjectInfo(castleObj._info);
		}
	}

	/// <summary>
	/// Also hides the grab effect on every building that has an object UI.
	/// </summary>
	public void TownLobbyUIObjectHide()
	{
		if (AchievementUI.Instance && AchievementUI.Instance.gameObject.activeInHierarchy)
		{
			AchievementUI.Instance.Hide();
		}

		_townLobbyUI.SetActive(false);

		for (int i = 0; i < _townObjectList.Count; i++)
		{
			if (_townObjectList[i]._objectUI != null)
			{
				_townObjectList[i]._objectUI.HideGrapEffect();
			}
		}
	}

	/// <summary>
	/// Entry point of the lobby. Calls made before SetActive(true) may run while the object is
	/// still inactive; the activation then runs OnEnable, and Start the first time. A town without
	/// a castle stops after the floor step, skipping the lobby UI, the polling and everything
	/// below.
	/// </summary>
	public void Show()
	{
		lastseconds = -61;
		flag = true;

		if (TownInfo.Instance.TownInfoData.occupy)
		{
			Container.SetActive(true);
			// The occupation panel appears only while the town is occupied, and names the
			// occupier.
			lbl_OccupationPeople.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("OccupationPeople"), TownInfo.Instance.TownInfoData.nickname);
		}
		else
		{
			Container.SetActive(false);
		}

		ItemInven.Instance.Send_C2S_Item_Inven(false);

        Send_C2S_Lobby_NewSign();

		this.gameObject.SetActive(true);

		if (UserInfo.Instance != null)
		{
			UserInfo.Instance.Send_C2S_Event_List();
		}

		TownPositionInfo.Instance.ShowTownLobby();
		// Recomputes the shop and trial unlock flags before the lock effects read them.
		shopLockActive();
		if (b_IsStartFunEnd)
		{
			PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayTown, _effLockOpen);
			if (!MessageBoxUI.Instance._isLockAniPlayTown)  //타운 잠금 동시에 실행 불가
			{
				PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayShop, _effLockOpen, true);
				PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayTrial, _effLockOpen, true);
			}
		}

		TownObjectInfo castleInfo = TownInfo.Instance.GetTownObjectFromType(TownObjectTypeEnum.kCastle);
		if (castleInfo != null)
		{
			if (TownPositionInfo.Instance)
			{
				TownPositionInfo.Instance.ShowFloor(castleInfo.tableData.Grade);
			}
		}
		else
		{
			return;
		}

		_townLobbyUI.SetActive(true);

		// Stopping all coroutines also ends any earlier SendTownInfo loop, the opening sequence
		// and the key countdown; this is skipped while the first-pay display is active.
		// SendTownInfo is then restarted by name, and UpdatePointLabel below restarts the
		// countdown.
		if (!ActivityUIManager.Instance.isShowFirstPay)
		{
			StopAllCoroutines();
		}
		StartCoroutine("SendTownInfo");

		UpdatePointLabel();
		UpdateTownObjectInfo();

		// Event markers follow the active event ids in UserInfo: one marker for town battle
		// bonuses, one for adventure bonuses, one for shop sales or gacha boosts, and one each for
		// hero and item enchant boosts.
		if (UserInfo.Instance.IsActiveEvent(EventID.kTownBattleBonusGold) || UserInfo.Instance.IsActiveEvent(EventID.kTownBattleBonusMeteriel))
		{
			_townBattleEventObj.SetActive(true);
		}
		else
		{
			_townBattleEventObj.SetActive(false);
		}

		if (AdvQuestEventObj != null)
		{
			if (UserInfo.Instance.IsActiveEvent(EventID.kAdventureAccountExp) ||
				UserInfo.Instance.IsActiveEvent(EventID.kAdventureGold) ||
				UserInfo.Instance.IsActiveEvent(EventID.kAdventureHeroExp))
			{
				AdvQuestEventObj.SetActive(true);
			}
			else
			{
				AdvQuestEventObj.SetActive(false);
			}
		}

		if (UserInfo.Instance.IsActiveEvent(EventID.kShopSale) || 
			UserInfo.Instance.IsActiveEvent(EventID.kItemGachaUp) ||
			UserInfo.Instance.IsActiveEvent(EventID.kHeroGachaUp) ||
			UserInfo.Instance.IsActiveEvent(EventID.kMeterielGachaUp) ||
			UserInfo.Instance.IsActiveEvent(EventID.kTargetHeroGachaUp))
		{
			_shopEventObj.SetActive(true);
		}
		else
		{
			_shopEventObj.SetActive(false);
		}

		if (UserInfo.Instance.IsActiveEvent(EventID.kHeroEnchantUp))
		{
			_heroEventObj.SetActive(true);
		}
		else
		{
			_heroEventObj.SetActive(false);
		}

		if (UserInfo.Instance.IsActiveEvent(EventID.kItemEnchantUp))
		{
			_ItemEventObj.SetActive(true);
		}
		else
		{
			_ItemEventObj.SetActive(false);
		}

		if (_btnEventShop != null)
		{
			_btnEventShop.gameObject.SetActive(false);
		}

		_eventCollectButton.gameObject.SetActive(false);
		EventNewImageObj.SetActive(UserInfo.Instance.IsActiveEventCount() > 0);

		if (AccountLevelUpEffect.Instance != null)
		{
			AccountLevelUpEffect.Instance.ViewAccountLevelUpEff();
		}

		IsClickActivityButton = false;

		// UI effects are turned on only when the activity screen is not open.
		if (!ActivityUIManager.Instance.gameObject.activeSelf)
		{
			SetEffectsState(true);
		}

		if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("GuildLevelLimit").Note)
		{
			SpriteGuildLock.gameObject.SetActive(false);
		}
		else
		{
			SpriteGuildLock.gameObject.SetActive(true);
		}

		ShowUpSlider();
		CheckFirstPay();
	}
	
	public void PlayAnimationWithInTown()
	{
		PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayTown, _effLockOpen);
		if (!MessageBoxUI.Instance._isLockAniPlayTown)  //타운 잠금 동시에 실행 불가
		{
			PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayShop, _effLockOpen, true);
			PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayTrial, _effLockOpen, true);
		}
	}

	/// <summary>
	/// Opens the achievement notice when the last new-sign reply flagged an achievement reward and
	/// the tutorial is finished or absent. It yields nothing and ends at once.
	/// </summary>
	IEnumerator CheckAccountLevelup()
	{
		if (_isAchieveReward && AchievementUI.Instance != null)
		{
			if (TutorialUI.Instance == null || TutorialUI.Instance.IsClearTutorial())
			{
				AchievementUI.Instance.Show(AchievementUI.StageTypeEnum.kNotify);
			}
        }
        yield break;
	}

	/// <summary>
	/// Clearing flag stops the minute refresh, and StopAllCoroutines ends polling and pending
	/// waits. Destroying the buildings leaves the list empty, so the next UpdateTownObjectInfo
	/// rebuilds them.
	/// </summary>
	public void Hide()
	{
		flag = false;
		StopAllCoroutines();

		gameObject.SetActive(false);
		_townLobbyUI.SetActive(false);

		DestroyTownObject();
	}

	/// <summary>
	/// Destroys each building's GameObject, skipping entries that Unity already reports as
	/// destroyed, then empties the list.
	/// </summary>
	public void DestroyTownObject()
	{
		for (int i = 0; i < _townObjectList.Count; i++)
		{
			if (_townObjectList[i] != null)
			{
				Destroy(_townObjectList[i].gameObject);
			}
		}

		_townObjectList.Clear();
	}

	/// <summary>
	/// Rebuilds every building from town_objects, skipping null entries and ids missing from the
	/// table. A failed creation returns at once, keeping the buildings created so far and skipping
	/// Show. Otherwise Show runs, the lobby UI is hidden again if another screen owns the top bar,
	/// and the shield effect appears while protection time remains.
	/// </summary>
	public void TownSceneLoadComplete()
	{
		DestroyTownObject();

		if (TownInfo.Instance.TownInfoData != null)
		{
			TownObjectInfo[] townObjs = TownInfo.Instance.TownInfoData.town_objects;
			for (int i = 0; i < townObjs.Length; i++)
			{
				if (townObjs[i] != null)
				{
					TownObjectTableData tableData = Table<TownObjectTableData>.GetProperty(townObjs[i].town_object_table_id);
					if (tableData != null)
					{
						if (CreateTownObject(tableData, townObjs[i]) == null)
						{
							return;
						}

						UpdateMaterialLabel(townObjs[i]);
					}
				}
			}
		}

		UpdateProductionLevelExp();

		Show();

		if (TopInfoUI.Instance._state != TopInfoUI.TopInfoUIState.kTownLobby)
		{
			TownLobbyUIObjectHide();
		}
		
		if(TownInfo.Instance.TownInfoData.protective_time_seconds > 0)
		{
			ShowProtectiedShield();
		}

		UpdatePointLabel();
	}

	/// <summary>
	/// Keeps the building objects in step with town_objects. A full rebuild happens when the list
	/// is empty, its first entry has been destroyed, or any position holds a different table ID;
	/// otherwise each building gets its new info in place. The rebuild calls Show, which calls back
	/// into this method; once the rebuild has added buildings, that inner call takes the in-place
	/// path.
	/// </summary>
	public void UpdateTownObjectInfo()
	{
		TownObjectInfo[] townObjs = TownInfo.Instance.TownInfoData.town_objects;
		bool isChanged = false;

		if (_townObjectList.Count > 0)
		{
			for (int i = 0; i < townObjs.Length; ++i)
			{
				// Entries are compared by position, which relies on the list having been built in
				// town_objects order. A missing entry or any ID mismatch forces a full rebuild.
				if (i >= _townObjectList.Count || _townObjectList[i]._info.tableData.ID != townObjs[i].tableData.ID)
				{
					isChanged = true;
					break;
				}
			}
		}

		if (_townObjectList.Count == 0 || _townObjectList[0] == null || isChanged)
		{
			TownSceneLoadComplete();

			// When a changed layout is rebuilt while a tutorial is pending, the castle level-up
			// plays here if the login tutorial value exceeds ActivityPopup_Step; otherwise
			// isCastleLevelUp stays set for PlayTutorial.
			if (isChanged && TutorialUI.Instance != null && TutorialUI.Instance.IsTutorial() && !TutorialUI.Instance.IsPlaying && 
				 !MessageBoxUI.Instance._isLockAniPlayTown)
			{
				if (isCastleLevelUp && ClientSocket.Instance._loginResult.tutorial > Table<GlobalTableData>.GetProperty("ActivityPopup_Step").Note)
				{
					isCastleLevelUp = false;

					TownObject castleObj = GetTownObject(TownObjectTypeEnum.kCastle);
					if (castleObj != null)
					{
						castleObj.PlayAnimation("knight_levelup");
					}
				}
			}
		}

		HeroInven.Instance.townHeroList.Clear();

		for (int i = 0; i < townObjs.Length; ++i)
		{
			if (i < _townObjectList.Count && townObjs[i] != null)
			{
				_townObjectList[i].SetTownObjectInfo(townObjs[i]);
				UpdateMaterialLabel(townObjs[i]);
			}
		}

		// If the building detail window is open, it is refreshed with the building of the same
		// type.
		if (TownObjectInfoUI.Instance && TownObjectInfoUI.Instance.gameObject.activeSelf && TownObjectInfoUI.Instance._info != null)
		{
			TownObjectInfo townObjInfo = GetTownObjectInfo(TownObjectInfoUI.Instance._info.tableData.TownObjectType);
			if (townObjInfo != null)
			{
				TownObjectInfoUI.Instance.UpdateInfo(townObjInfo);
			}
		}

		UpdateProductionLevelExp();
	}

	/// <summary>
	/// Instantiates the prefab named by DataCode at the anchor for town_place_index, scaled by
	/// LobbyScale as a percentage (150 gives 1.5 on every axis), adds it to the list and tracks
	/// grades. It returns null, adding nothing, when the prefab, the position info or the anchor is
	/// missing.
	/// </summary>
	private TownObject CreateTownObject(TownObjectTableData tableData, TownObjectInfo info)
	{
		GameObject origin = ResourceManager.Instance.RetrieveObject<GameObject>(string.Format("{0}{1}", "Resources/Arts/Town/Objects/", tableData.DataCode));

		TownObject townObj = null;

		if (origin != null && TownPositionInfo.Instance != null && TownPositionInfo.Instance.TownObjectPositionObj != null)
		{
			Debug.Log("town place index : " + info.town_place_index);
			GameObject placementObj = TownPositionInfo.Instance.TownObjectPositionObj[info.town_place_index];
			if (placementObj != null)
			{
				GameObject obj = (GameObject)Instantiate(origin, placementObj.transform.position, placementObj.transform.rotation);
				if (obj != null)
				{
					float scale = tableData.LobbyScale / 100.0f;
					obj.transform.localScale = new Vector3(scale, scale, scale);

					townObj = obj.AddComponent<TownObject>();
					if (townObj != null)
					{
						townObj.SetTownObjectInfo(info);
						if (_townObjectList != null)
						{
							_townObjectList.Add(townObj);

							// A type's first sighting only records its grade. A later, higher
							// grade is recorded and the building effect removed; a lower grade is
							// ignored.
							if (saveTownObjectLevel[(int)(info.tableData.TownObjectType - 1)] == 0)
							{
								saveTownObjectLevel[(int)(info.tableData.TownObjectType - 1)] = info.tableData.Grade;
							}
							else if (saveTownObjectLevel[(int)(info.tableData.TownObjectType - 1)] < info.tableData.Grade)
							{
								saveTownObjectLevel[(int)(info.tableData.TownObjectType - 1)] = info.tableData.Grade;
								townObj.RemoveBuildingEffect();
							}

							// Any change of castle grade after the first sighting, up or down,
							// sets isCastleLevelUp.
							if (info.tableData.TownObjectType == TownObjectTypeEnum.kCastle)
							{
								if (saveCastleLevel != info.tableData.Grade)
								{
									if (saveCastleLevel == 0)
									{
										saveCastleLevel = info.tableData.Grade;
									}
									else
									{
										saveCastleLevel = info.tableData.Grade;
										isCastleLevelUp = true;
									}
								}
							}
						}
					}
				}
			}
		}

		return townObj;
	}
	#endregion

	#region 타운 시설 재료 산출량
	private void UpdateMaterialLabel(TownObjectInfo info)
	{
	}

	private void UpdateProductionLevelExp()
	{
	}
	#endregion

#region Slider
	/// <summary>
	/// The fill is the share of the VIP build queue in use: two buildings under construction with a
	/// QueueLimit of 4 give 0.5 and the text "2/4". CalCulUpTownCount returns a float, so the
	/// division is not truncated.
	/// </summary>
	public void ShowUpSlider()
	{
		upSlider.value = CalCulUpTownCount() / UserInfo.Instance.GetVipTableData().QueueLimit;

		upSliderCount.text = string.Format("{0}/{1}", CalCulUpTownCount(), UserInfo.Instance.GetVipTableData().QueueLimit);
		
	}

	/// <summary>
	/// Counts buildings with a positive build_end_time_seconds in TownInfo._info. upTownCount is
	/// written only when a building counts, so with none under construction it keeps its previous
	/// value.
	/// </summary>
	private float CalCulUpTownCount()
	{
		int count = 0;
		TownObjectInfo[] cityObject = TownInfo.Instance._info.town_objects;
		for (int num = 0; num < cityObject.Length;num++)
		{
			if (cityObject[num].build_end_time_seconds > 0)
			{
				count++;
				Instance.upTownCount = count;
			}
		}

		return count;
	}
#endregion

	public GameObject button_guild;
	public GameObject button_lvduo;
	public GameObject button_pvp;
	public GameObject button_fuben;
	public GameObject button_molong;
	public GameObject button_magicTrial;
	public GameObject button_rank;
	public GameObject button_activity;
	/// <summary>
	/// Returns 0 for a non-positive count; otherwise it returns GameUtil's integer form of the
	/// current time minus the given seconds, which On_DaoJiShi formats for the occupation label.
	/// </summary>
	public static int GetNextTime(int seconds)
	{
		if (seconds <= 0)
			return 0;

		int ct = GameUtil.ConvertDateTimeInt(DateTime.Now);
		ct -= seconds;
		return ct;
	}

	/// <summary>
	/// Called once a minute from Update; it also refreshes the activity shortcut buttons as their
	/// windows open and close.
	/// </summary>
	private void On_DaoJiShi()
	{
		lbl_HaveOccupation.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("HaveOccupation"), GameUtil.GetTimeString(GetNextTime(TownInfo.Instance.TownInfoData.plunder_time)));
		ShowWorldBoss();
	}

	/// <summary>
	/// Clearing flag also stops the minute refresh of the activity shortcuts.
	/// </summary>
	public void On_Container()
	{
		flag = false;
		Container.SetActive(false);
		lbl_OccupationPeople.text = string.Empty;
		lbl_HaveOccupation.text = string.Empty;
	}

	#region Button Event
	/// <summary>
	/// Requests the hero inventory, then WaitUntilRecvData waits until both inventories report an
	/// update before opening the equipment screen. Restarting the wait by name cancels an earlier
	/// one.
	/// </summary>
	public void OnItemInvenButtonClick()
	{
		if (HeroInven.Instance != null && ItemInven.Instance != null)
		{
			HeroInven.Instance.Send_C2S_Hero_Inven(true);

			StopCoroutine("WaitUntilRecvData");
			StartCoroutine("WaitUntilRecvData", UPDATE_INVEN);
		}
	}

	public void OnTownLobbyMakeItemClick()
	{
		TownLobbyUIObjectHide();
	}

	public void OnTownObjectSettingClick()
	{
		MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StaticLabel_InPreparation"));
	}

	/// <summary>
	/// Returns the first building of the given type, or null; the list holds only buildings made by
	/// CreateTownObject.
	/// </summary>
	public TownObjectInfo GetTownObjectInfo(TownObjectTypeEnum tObjectType)
	{
		for (int i = 0; i < _townObjectList.Count; i++)
		{
			if (_townObjectList[i]._info.tableData.TownObjectType == tObjectType)
			{
				return _townObjectList[i]._info;
			}
		}
		return null;
	}


	public TownObject GetTownObjecto(int uid)
	{
		for (int i = 0; i < _townObjectList.Count; i++)
		{
            if (_townObjectList[i]._info.uid == uid)
			{
				return _townObjectList[i];
			}
		}
		return null;
	}

    public TownObject GetTownObject(TownObjectTypeEnum tObjectType)
    {
        for (int i = 0; i < _townObjectList.Count; i++)
        {
			if (_townObjectList[i]._info.tableData.TownObjectType == tObjectType)
			{
				return _townObjectList[i];
			}
        }
        return null;
    }



	/// <summary>
	/// Asks for building updates every 10 seconds, the first after 10 seconds, until Show or Hide
	/// stops it.
	/// </summary>
	IEnumerator SendTownInfo()
	{
		while (true)
		{
			yield return new WaitForSeconds(10f);

			TownInfo.Instance.Send_C2S_Town_Object_Update();
		}
	}

	/// <summary>
	/// Creates the adventure UI once, picking the joystick or non-joystick prefab from the options
	/// and registering its packet handlers, then switches to the quest lobby.
	/// </summary>
	public void OnAdventureLobbyClick()
	{
		if (AdvQuestUI.Instance == null)
		{
			GameObject obj;

			if (GameOptionsUI.Instance.IsJoystick)
				obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
			else
				obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);

			obj.GetComponent<AdvQuestUI>().AddPacket();
		}

		QuestLobbyUI.Instance.Show();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kQuestLobby);
		Hide();
	}

	//AdvQuest 하나의 Play는 맨 처음부터 시작하기 때문에 다음 지역으로 넘어가면 바로 다음지역부터 시작하는 함수.
	public void OnGotoAdventureLobbyWithNextAreaPlay()
	{
		if (QuestManager.Instance.IsGuildTrialMode)
		{
			GuildTrialInfo.Instance.NextAdvPlayShow();
		}
		else
		{
			QuestLobbyUI.Instance.NextAdvPlayShow();
		}

		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kQuestLobby);
		Hide();
	}

	public void OnGotoAdventureLobbyWithPrevAreaPlay()
	{
		if (QuestManager.Instance.IsGuildTrialMode)
		{
			GuildTrialInfo.Instance.PrevAdvPlayShow();
		}
		else
		{
			QuestLobbyUI.Instance.PrevAdvPlayShow();
		}

		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kQuestLobby);
		Hide();
	}

	public void OnBattleButtonClick()
	{
		AccountUI.Instance.SendCheckTeamBattleJoin();
	}

	public void OnTrialButtonClick()
	{
		int level = UserInfo.Instance.UserInfoData.accountInfo.level;
		int openLevel = Table<GlobalTableData>.GetProperty("TranscriptOpenLevel").Note;
		if (level < openLevel)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("TranscriptLimitAccountLevel"), openLevel));
			return;
		}

		if (AdvQuestUI.Instance == null)
		{
			GameObject obj;

			if (GameOptionsUI.Instance.IsJoystick)
				obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
			else
				obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);

			obj.GetComponent<AdvQuestUI>().AddPacket();
		}

		MagicTrialUI.Instance.Show();
		MagicTrialUI.Instance.SendChallengeData();

		TopInfoUI.Instance.Show();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kMagicTrialUI);
		Hide();
	}

	public void OnStartGameOption()
	{
		GameOptionsUI.Instance.gameObject.SetActive(true);
	}

	public void OnFriendButtonClick()
	{
		Hide();
		TopInfoUI.Instance.Show();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kFriendUI);
		FriendUI.Instance.Show();
	}

	public void OnAchievementButtonClick()
	{
		if (AchieveStorage.Instance != null)
		{
			AchieveStorage.Instance.Send_C2S_Achieve_List(AchieveStorage.UpdateType.kButton);
		}

		if (AccountUI.Instance != null)
		{
			AccountUI.Instance.SetAdvBeforeLevel();
		}
	}

	public void OnClickHeroManagement()
	{
        if (HeroUIManager.Instance != null)
		{
			HeroUIManager.Instance.Show();
			Hide();
		}
	}

	/// <summary>
	/// If the player does not yet have the unlocking quest and that quest exists in the table, its
	/// name is shown and nothing opens. If the table has no such quest, the lock is hidden and the
	/// shop opens anyway. Both inventories are requested before the shop request.
	/// </summary>
	public void OnClickShopButton()
	{
		QuestInfo temp =  UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
		if(temp == null)
		{
			QuestTableData data = Table<QuestTableData>.GetProperty(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
			if(data != null)
			{
				MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("UnLockByQuest"), data.name));
				return;
			}
			_shopLockActive.SetActive(false);
		}


		HeroInven.Instance.Send_C2S_Hero_Inven(true);
		ItemInven.Instance.Send_C2S_Item_Inven(true);

		ShopUI.Instance.IsClickShopButton = true;
		ShopUI.Instance.Send_ShopUI();

		Hide();
    }

    public void OnClickDrawButton()
    {
        QuestInfo temp = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
        if (temp == null)
        {
            QuestTableData data = Table<QuestTableData>.GetProperty(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
            if (data != null)
            {
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("UnLockByQuest"), data.name));
                return;
            }
            _shopLockActive.SetActive(false);
        }

		HeroInven.Instance.Send_C2S_Hero_Inven(true);
		ItemInven.Instance.Send_C2S_Item_Inven(true);
        SpriteNewDraw.gameObject.SetActive(false);
        DrawUI.Instance.Send_ShopUI();

        Hide();
    }

    /// <summary>
    /// An occupied town offers ransom or revenge, showing the occupier's fighting capacity and
    /// name; otherwise the town info window opens.
    /// </summary>
    public void OnClickCastleButton()
    {
        if (TownInfo.Instance.TownInfoData.occupy)
        {
            TipMessage expendTip = new TipMessage(InGameMessageTable.GetPropertyFromLanguage("Occupiedtips"),TownInfo.Instance.TownInfoData.Fightingcapacity.ToString(), TownInfo.Instance.TownInfoData.nickname);
            MessageBoxUI.Instance.PushOccupyMessage(TownInfo.Instance.Payaransom, TownInfo.Instance.OnRevengeClick, expendTip);
        }
        else
        {
            TownInfoUI.Instance.Show();
        }
    }
	#endregion

	#region 재화 처리
	/// <summary>
	/// Gems above 100000 are shown in thousands with a K, so 250000 reads 250K; smaller amounts use
	/// grouped digits. The protective time shows as a time string while positive, and as the
	/// table's empty text otherwise.
	/// </summary>
	public void UpdatePointLabel()
	{
        if (UserInfo.Instance.UserInfoData.gem > 100000)
        {
            _gemLabel.text = string.Format("{0}K", (UserInfo.Instance.UserInfoData.gem / 1000));
        }
        else
        {
            _gemLabel.text = UserInfo.Instance.UserInfoData.gem.ToString("#,##0");
        }
        _goldLabel.text = UserInfo.Instance.UserInfoData.gold.ToString("#,##0");

		_friendshipPointLabel.text = string.Format("{0}", UserInfo.Instance.UserInfoData.friendship_point.ToString("N0"));
		UpdatePP();

		if (TownInfo.Instance.TownInfoData.protective_time_seconds > 0)
		{
			_label_ProtectiveTime.text = GameUtil.GetTimeString(TownInfo.Instance.TownInfoData.protective_time_seconds);
		}
		else
		{
			_label_ProtectiveTime.text = InGameMessageTable.GetPropertyFromLanguage("StaticLabel_Empty");
		}
	}

	/// <summary>
	/// Does nothing while the lobby is inactive, since Unity cannot start a coroutine on an
	/// inactive object. At or above the charge cap it shows the Max text; otherwise it restarts the
	/// countdown coroutine.
	/// </summary>
	public void UpdatePP()
	{
		if (!this.gameObject.activeSelf)
			return;

		int adv = UserInfo.Instance.UserInfoData.adv_play_point;

		if (adv >= UserInfo.Instance.GetAutoChargeMaxKey())
		{
			StopCoroutine("UpdatePPLabel");
			_ppLabel.text = string.Format("{0}/{1} Max", adv, UserInfo.Instance.GetAutoChargeMaxKey());
		}
		else
		{
			StopCoroutine("UpdatePPLabel");
			StartCoroutine("UpdatePPLabel");
		}
	}

	/// <summary>
	/// 타운에서 키 충전 UI update
	/// </summary>
	IEnumerator UpdatePPLabel()
	{
		// The body runs at least once and repeats each second while a charge is pending; UserInfo
		// counts the seconds down.
		do
		{
			// Shows minutes and zero-padded seconds: 125 seconds remaining shows as 2:05.
			int pp = UserInfo.Instance.UserInfoData.adv_play_point;
			_ppLabel.text = string.Format("{0}/{1} {2}:{3}",
				pp, UserInfo.Instance.GetAutoChargeMaxKey(),
				UserInfo.Instance.UserInfoData.adv_play_point_next_charge_seconds / 60,
				(UserInfo.Instance.UserInfoData.adv_play_point_next_charge_seconds % 60).ToString("00"));

			yield return new WaitForSeconds(1f);
		}
		while (UserInfo.Instance.UserInfoData.adv_play_point_next_charge_seconds > 0);

		// If the countdown ends at the cap, the Max text replaces it; otherwise the last countdown
		// text stays.
		if (UserInfo.Instance.UserInfoData.adv_play_point >= UserInfo.Instance.GetAutoChargeMaxKey())
		{
			StopCoroutine("UpdatePPLabel");
			int pp = UserInfo.Instance.UserInfoData.adv_play_point;
			_ppLabel.text = string.Format("{0}/{1} Max", pp, UserInfo.Instance.GetAutoChargeMaxKey());
		}
	}

	/// <summary>
	/// Tooltips come in pairs: press shows, release hides, and unassigned labels are skipped.
	/// </summary>
	public void OnPressKeyToolTip()
	{
		if (_txtKeyToolTip != null)
		{
			_txtKeyToolTip.gameObject.SetActive(true);
		}
	}

	public void OnReleaseKeyToolTip()
	{
		if (_txtKeyToolTip != null)
		{
			_txtKeyToolTip.gameObject.SetActive(false);
		}
	}

	public void OnPressGemToolTip()
	{
		if (_txtGemToolTip != null)
		{
			_txtGemToolTip.gameObject.SetActive(true);
		}
	}

	public void OnReleaseGemToolTip()
	{
		if (_txtGemToolTip != null)
		{
			_txtGemToolTip.gameObject.SetActive(false);
		}
	}

	public void OnPressGoldToolTip()
	{
		if (_txtGoldToolTip != null)
		{
			_txtGoldToolTip.gameObject.SetActive(true);
		}
	}

	public void OnReleaseGoldToolTip()
	{
		if (_txtGoldToolTip != null)
		{
			_txtGoldToolTip.gameObject.SetActive(false);
		}
	}

	public void OnPressPointToolTip()
	{
		if (_txtPointToolTip != null)
		{
			_txtPointToolTip.gameObject.SetActive(true);
		}
	}

	public void OnReleasePointToolTip()
	{
		if (_txtPointToolTip != null)
		{
			_txtPointToolTip.gameObject.SetActive(false);
		}
	}

	#endregion

	#region 건축물 이동 배치
	public void OnPlacementButtonClick()
	{
		TopInfoUI.Instance.Hide();
		TownLobbyUIObjectHide();
		TownObjectPlacementUI.Instance.Show();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownPlaceUI);
	}
	#endregion

    #region 용맥소개
    public void OnHelpLongButtonClick()
    {
        HelpUI_long.Instance.Show();
    }

    #endregion

    #region 첫충전
    /// <summary>
    /// The first-pay button is shown only at or above the activity open level.
    /// </summary>
    public void ShowFirstPayButton()
	{
		if(UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("Activity_OpenLevel").Note)
		{
			_FirstPayObj.SetActive(true);
		}
		else
		{
			_FirstPayObj.SetActive(false);
		}
		
	}

	/// <summary>
	/// Also moves the guess button to a fixed local position.
	/// </summary>
	public void HideFirstPayButton()
	{
		_FirstPayObj.SetActive(false);
		ObjGuess.transform.localPosition = new Vector3(-580f, -45f,0f);

	}

	public void OnFirstPayButtonClick()
	{
		FirstRechargeUI.Instance.Show();
	}
	#endregion

	public bool IsLobbyUIShow()
	{
		if(_townLobbyUI.activeSelf)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// selectedIdx is zero-based while TownObjectType starts at 1, so index 2 selects type 3. The
	/// selected building gets the select effect and its place index colours the arrow; all others
	/// lose the effect.
	/// </summary>
	public void UpdatePlacementEffect(int selectedIdx)
	{
		for(int i = 0; i < _townObjectList.Count; i++)
		{
			if((int)_townObjectList[i]._info.tableData.TownObjectType == selectedIdx + 1)
			{
				_townObjectList[i].AddSelectEffect();
				TownObjectPlacementUI.Instance.SetArrowColor(_townObjectList[i]._info.town_place_index);
			}
			else
			{
				_townObjectList[i].RemoveSelectEffect();
			}
		}
	}

	public void UpdatePlacementArrowEffect(int selectedIdx)
	{
		for(int i = 0; i < _townObjectList.Count; i++)
		{
			if((int)_townObjectList[i]._info.tableData.TownObjectType == selectedIdx + 1)
			{
				TownObjectPlacementUI.Instance.SetArrowColor(_townObjectList[i]._info.town_place_index);
			}
		}
	}

	/// <summary>
	/// Swaps the building of type src with the building at place index dest, exchanging positions,
	/// rotations and place indices, and both play the drop animation. If no entry matches one side,
	/// its index stays 0; when both sides resolve to the same entry, nothing changes. The swap
	/// stays local until SendSaveTownPlacement.
	/// </summary>
	public void ChangeTownObjectPlacement(int src, int dest)
	{
		int srcIdx = 0;
		int destIdx = 0;

		for(int i = 0; i < _townObjectList.Count; i++)
		{
			if((int)_townObjectList[i]._info.tableData.TownObjectType == src)
			{
				srcIdx = i;
			}

			if(_townObjectList[i]._info.town_place_index == dest)
			{
				destIdx = i;
			}
		}

		if(srcIdx == destIdx)
		{
			return;
		}

		Vector3 savePos = _townObjectList[srcIdx].transform.position;
		Quaternion saveRot = _townObjectList[srcIdx].transform.rotation;
		int saveIdx = _townObjectList[srcIdx]._info.town_place_index;

		_townObjectList[srcIdx].gameObject.transform.position = _townObjectList[destIdx].gameObject.transform.position;
		_townObjectList[srcIdx].gameObject.transform.rotation = _townObjectList[destIdx].gameObject.transform.rotation;
		_townObjectList[srcIdx]._info.town_place_index = dest;

		_townObjectList[srcIdx].PlayAnimation("drop");

		_townObjectList[destIdx].gameObject.transform.position = savePos;
		_townObjectList[destIdx].gameObject.transform.rotation = saveRot;
		_townObjectList[destIdx]._info.town_place_index = saveIdx;

		_townObjectList[destIdx].PlayAnimation("drop");
	}

	/// <summary>
	/// Sends each building's uid and place index and shows the wait screen, which the reply handler
	/// closes.
	/// </summary>
	public void SendSaveTownPlacement()
	{
		CPacket msg = new CPacket();
		C2S_TownObjectPlacement placementInfo = new C2S_TownObjectPlacement();
		placementInfo.objects = new TownObjectPlacement[_townObjectList.Count];

		for (int i = 0; i < _townObjectList.Count; ++i)
		{
			TownObjectPlacement data = new TownObjectPlacement();
			data.uid = _townObjectList[i]._info.uid;
			data.place_index = _townObjectList[i]._info.town_place_index;
			placementInfo.objects[i] = data;
		}

		msg.AddBsonPacket(placementInfo, PacketType.Town_Object_Place);
		ClientSocket.Instance.SendPacket(msg);

		ConnectUI.Instance.Show();
	}

	/// <summary>The placement save's reply closes its wait screen.</summary>
	private void Recv_S2C_Town_Object_Place(CPacket packet)
	{
		ConnectUI.Instance.Hide();
	}

	#region 타운 로비 시그 체크
    /// <summary>
    /// Returns while PacketManager still reports an earlier Lobby_NewSign request as awaited.
    /// Clearing _isUpdate makes a running WaitUntilRecvData keep waiting until it sees both
    /// inventories updated again.
    /// </summary>
    public void Send_C2S_Lobby_NewSign()
	{
		if (PacketManager.Instance.IsWaitPacket(PacketType.Lobby_NewSign))
		{
			return;
		}

		_isUpdate = false;

		CPacket msg = new CPacket();
		C2S_Lobby_NewSign info = new C2S_Lobby_NewSign();

        if (0 < _signUpdateTime)
		{
			info.update_time = _signUpdateTime;
		}
		else
		{
			info.update_time = AchieveStorage.Instance.UpdateTime;	
		}

		msg.AddBsonPacket(info, PacketType.Lobby_NewSign);
		ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

    /// <summary>
    /// Applies the sign mask, then refreshes the account, user, inventory, activity and hero
    /// indicators.
    /// </summary>
    private void Recv_S2C_Lobby_NewSign(CPacket packet)
	{

		if (packet != null)
		{            
			_prLobbyNewSign = packet.GetBsonPacket<S2C_Lobby_NewSign>();

			if (IsPvpAndBossTime)
			{
				IsPvpAndBossTime = false;
				return;
			}
			
	
			_signUpdateTime = _prLobbyNewSign.update_time;

			// Bit i of newSign drives sign i: a mask of 5 (binary 101) sets mail and mail-exist
			// and clears the other four.
			int signs = _prLobbyNewSign.newSign;
			bool newSign = false;
			for (int i = 0; i < _newSigns.Length; i++)
			{
				newSign = (((signs >> i) & 1) == 1);
				if (i == SIGN_MAIL)
				{
					if (newSign)
					{
						TopInfoUI.Instance.LobbyMailNew(true);

						LobbyRewardNew(true);
					}
					else
					{
						TopInfoUI.Instance.LobbyMailNew(false);

						LobbyRewardNew(false);
					}
				}
				else if (i == SIGN_ACHIEVEMENT)
				{
					// This part runs only with exactly two achievement sprites. A set bit shows
					// the first sprite and requests the list. A clear bit asks AchieveStorage: a
					// result of 1 or 2 shows that sprite, while 0 leaves the first sprite as it
					// was.
					if (AchieveStorage.Instance != null && _spriteNewAchievements.Length == 2 && _spriteNewAchievements[0] != null && _spriteNewAchievements[1] != null)
					{
						_isAchieveReward = newSign;

						if (newSign)
						{
							_spriteNewAchievements[0].gameObject.SetActive(true);
							_spriteNewAchievements[1].gameObject.SetActive(false);

							AchieveStorage.Instance.Send_C2S_Achieve_List(AchieveStorage.UpdateType.kNewSign);
						}
						else
						{
							int tempSign = AchieveStorage.Instance.CheckNewSign();

							_spriteNewAchievements[1].gameObject.SetActive(false);
                            if ((0 < tempSign) && (tempSign - 1 < _spriteNewAchievements.Length))
							{
								_spriteNewAchievements[tempSign - 1].gameObject.SetActive(true);
							}
						}
					}
				}
				else if (i == SIGN_MAIL_EXIST)
				{
					if (newSign)
					{
						TopInfoUI.Instance.LobbyMailNotice(true);
					}
					else
					{
						TopInfoUI.Instance.LobbyMailNotice(false);
					}
				}
				else if (i == SIGN_FRIEND)
				{
					// Friends and friend requests share the first sprite, so a clear bit hides it
					// only when the other kind is also not new.
					if (FriendUI.Instance != null && _spriteNewFriends[0] != null)
					{
						FriendUI.Instance.SetNewSign(FriendUI.NewSignType.kFriendNew, newSign, _signUpdateTime);

						if (newSign)
						{
							_spriteNewFriends[0].gameObject.SetActive(true);
						}
						else
						{
							if (!FriendUI.Instance.GetNewSign(FriendUI.NewSignType.kFriendRequestNew))
							{
								_spriteNewFriends[0].gameObject.SetActive(false);
							}
						}
					}
				}
				else if (i == SIGN_FRIEND_REQUEST)
				{
					if (FriendUI.Instance != null)
					{
						FriendUI.Instance.SetNewSign(FriendUI.NewSignType.kFriendRequestNew, newSign, _signUpdateTime);

						if (newSign)
						{
							_spriteNewFriends[0].gameObject.SetActive(true);
						}
						else
						{
							if (!FriendUI.Instance.GetNewSign(FriendUI.NewSignType.kFriendNew))
							{
								_spriteNewFriends[0].gameObject.SetActive(false);
							}
						}
					}
				}
				else if (i == SIGN_FRIEND_REQUEST_EXIST)
				{
					if (FriendUI.Instance != null && _spriteNewFriends[1] != null)
					{
						if (newSign)
						{
							_spriteNewFriends[1].gameObject.SetActive(true);
						}
						else
						{
							_spriteNewFriends[1].gameObject.SetActive(false);
						}

						FriendUI.Instance.SetNewSign(FriendUI.NewSignType.kFriendRequestExist, newSign, _signUpdateTime);
					}
				}
			}

			AccountUI.Instance.SetAcountData();
			UserInfo.Instance.SendUserInfo(false);

			if (ItemInven.Instance != null)
			{
				townItemInvenNewsign();
			}

			ActivityInfo.Instance.Send_Activity_Info();
			if (HeroInven.Instance != null && HeroInven.Instance.CheckNewSign())
			{
				if (!_spriteNewHero.gameObject.activeSelf)
				{
					_spriteNewHero.gameObject.SetActive(true);
				}
			}
			else if (_spriteNewHero.gameObject.activeSelf)
			{
				_spriteNewHero.gameObject.SetActive(false);
			}

			// After the first display, an active lobby runs CheckAccountLevelup; if only the lobby
			// UI object is showing, the achievement notice opens directly.
			if (!isFirstShow)
			{
				if (gameObject.activeSelf)
				{
					StartCoroutine("CheckAccountLevelup");
				}
				else if (Instance.IsLobbyUIShow() && _isAchieveReward && AchievementUI.Instance != null)
				{
					if (TutorialUI.Instance == null || TutorialUI.Instance.IsClearTutorial())
					{
						AchievementUI.Instance.Show(AchievementUI.StageTypeEnum.kNotify);
					}
				}
			}     
		}
		else
        {
            Debug.Log("Empty Receive Packet");
        }
	}
	#endregion

	/// <summary>
	/// 타운로비에서 인벤토리 위치에 뱃지를 달아주는 함수...
	/// 만약 6가지 외에 있는 뱃지들을 켜주고 싶다면
	/// townItemInvenInSixType 에서 6가지중 하나에 filter시키는 부분을 우회해서
	/// 해당 타입 dictionary에 isOldDesign 변수를 갱신시켜주어야한다.
	/// </summary>
	private void townItemInvenNewsign()
	{
		// Lights the inventory badge at the first listed item that is not exempt and whose
		// PlayerPrefs key is missing or 0, then returns. If no item qualifies, the badge is turned
		// off. Each item checked along the way has its isOldDesign refreshed from PlayerPrefs.
		foreach (var infos in ItemInven.Instance.InfoLilsts)
		{
			ItemInfo info = infos.Value;
			if (ItemInven.Instance.townItemInvenInSixType(info))
			{
				if (NewSignWithoutItems(info.tableData.ItemType)) continue;

				// PlayerPrefs.GetInt returns 0 for a missing key, so an item never marked reads as
				// new.
				bool isOldData = Convert.ToBoolean(PlayerPrefs.GetInt(info.uid + KEY_ITEM_UPDATE_TIME.ToString()));
				info.isOldDesign = isOldData;

				if (!info.isOldDesign)
				{
					if (!_spriteNewInventory.gameObject.activeSelf)
					{
						_spriteNewInventory.gameObject.SetActive(true);
					}
					return;
				}
			}
		}

		if (_spriteNewInventory.gameObject.activeSelf)
		{
			_spriteNewInventory.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// These item types never light the inventory badge.
	/// </summary>
	private bool NewSignWithoutItems(ItemTypeEnum itemtype)
	{
		switch(itemtype)
		{
			//사봉관, 성물상자, 황금사자상, 정수보옥 (월,주), 보석
			case ItemTypeEnum.kInventory:                 case ItemTypeEnum.kVip:                    case ItemTypeEnum.kGatherCoin: 
			case ItemTypeEnum.kMonthJewel:                 case ItemTypeEnum.kDiamond:                case ItemTypeEnum.kYearJewel:
			case ItemTypeEnum.kWeekJewel:

				return true;
		}

		return false;
	}

	/// <summary>
	/// 타운로비의 인벤토리 위치의 뱃지를 False로 바꿔주는 함수.
	/// </summary>
	public void DisableBagNewsign()
	{
		if (_spriteNewInventory.gameObject.activeSelf)
		{
			_spriteNewInventory.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Polls every 0.1 seconds; for UPDATE_INVEN it stops once both inventories report an update,
	/// then hides any achievement window and opens the equipment screen. If _isUpdate is already
	/// true, the loop is skipped and the screen opens at once. Any other pkType loops until
	/// something else sets _isUpdate, and then does nothing.
	/// </summary>
	IEnumerator WaitUntilRecvData(int pkType)
	{
		while (!_isUpdate)
		{
			if (pkType == UPDATE_INVEN)
			{
				if (HeroInven.Instance.IsUpdate && ItemInven.Instance.IsUpdate)
				{
					_isUpdate = true;
				}
			}
			yield return new WaitForSeconds(0.1f);
		}

		switch (pkType)
		{
            case UPDATE_INVEN:
                {
                    if (AchievementUI.Instance != null && AchievementUI.Instance.gameObject.activeSelf)
                    {
                        AchievementUI.Instance.Hide();
                    }
                    
                    HeroUIManager.Instance.Show(HeroUIConst.ContentType.kTownEquip);
                }
                break;
		}
	}

	/// <summary>
	/// Created once under the object named 01_town; later calls only reactivate the same object.
	/// </summary>
	public void ShowProtectiedShield()
	{
		if (_protectiveShildEffectObj == null)
		{
			GameObject town = GameObject.Find("01_town");
			_protectiveShildEffectObj = NGUITools.AddChild(town, ResourceManager.Instance.RetrieveObject<GameObject>("Resources/Arts/Effect/fx_Town/fx_Town_Shield"));
			DontDestroyOnLoad(_protectiveShildEffectObj);
		}
		_protectiveShildEffectObj.gameObject.SetActive(true);
    }

	public void HideProtectedShield()
	{
		if (_protectiveShildEffectObj != null)
		{
			_protectiveShildEffectObj.gameObject.SetActive(false);
		}
	}

	public void OnPressProtectedShield()
	{
		if(_txtProtectiveToolTip != null && !_txtProtectiveToolTip.gameObject.activeSelf)
		{
			_txtProtectiveToolTip.gameObject.SetActive(true);
		}
	}

	public void OnReleaseProtectedShield()
	{
		if(_txtProtectiveToolTip != null && _txtProtectiveToolTip.gameObject.activeSelf)
		{
			_txtProtectiveToolTip.gameObject.SetActive(false);
		}
	}
    /// <summary>
    /// Returns the last stored reply, or null before any reply.
    /// </summary>
    public S2C_Lobby_NewSign GetNewSign()
    {
        if (_prLobbyNewSign != null)
        {
            return _prLobbyNewSign;
        }

        return null;
    }

	public void OnEventButtonClick()
	{
		ConnectUI.Instance.Show();
		EventUI.Instance.Show();
		ConnectUI.Instance.Hide();
	}

	public void OnWebEventButtonClick()
	{
		if (AnnouncementUI.Instance != null)
		{
			AnnouncementUI.Instance.Show();
		}
	}

	public void OnEventShopButtonClick()
	{
		if (ShopUI.Instance != null)
		{
			ShopUI.Instance.BuyEventShop();
		}
	}

	/// <summary>
	/// The submenu's visibility follows the toggle, and the matching appear or disappear animation
	/// plays.
	/// </summary>
	public void OnSubMenuToggle()
	{
		_subMenuObj.SetActive(_subMenuToggle.value);

		if (_subMenuToggle.value)
		{
			_subMenuAnimation.Play("SubMenu_Appear");
		}
		else
		{
			_subMenuAnimation.Play("SubMenu_DisAppear");
		}
	}

	public void OnVipButtonClick()
	{
		VipUI.Instance.Show();
	}

	public void OnAttendanceClick()
	{
		if (DailyRewardUI.Instance != null)
		{
			DailyRewardUI.Instance.ShowTodayFirst();
		}
	}

	public void OnHonorButtonClick()
	{
		HonorShopUI.Instance.Show();
		HonorShopUI.Instance.ResertPosParent();
		Hide();
	}

	public void OnEventCollectButtonClick()
	{
		EventCollectUI.Instance.Show();
	}

	public void OnGooglePlayLeaderBoardClick()
	{
		SocialManager.Instance.ShowLearderboard();
	}

	public void OnGoogleAchievementClick()
	{
		SocialManager.Instance.ShowAchievement();
	}



	/// <summary>
	/// 잠금해제 애니메이션 체크하는 bool이 true 일 경우 애니메이션 실행
	/// </summary>
	public void PlayLockOpenAnimation(bool isLockAniPlay, GameObject _effLockAni, bool isShopAnim = false)
	{
		//TownUI 잠금 bool true
		if (isLockAniPlay && _effLockAni != null)
		{
			// In the town lobby state, the town effect (isShopAnim false) plays only when the
			// account level exactly equals the plunder, team match or PvP arena level. It has no
			// PlayerPrefs guard, so it plays on each call at that level while the flag stays set.
			if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownLobby)
			{
				if (!isShopAnim)
				{
					if (UserInfo.Instance.UserInfoData.accountInfo.level == Table<GlobalTableData>.GetProperty("PlunderAccountLevel").Note ||
						UserInfo.Instance.UserInfoData.accountInfo.level == Table<GlobalTableData>.GetProperty("TeamMatchAccountLevel").Note ||
						UserInfo.Instance.UserInfoData.accountInfo.level == Table<GlobalTableData>.GetProperty("PvpArenaAccountLevel").Note)
					{
						effLockAniPlay(_effLockAni);
					}

				}

				else
				{
					// The shop effect plays once per device after the unlocking quest appears; the
					// trial effect plays once per device at exactly TranscriptOpenLevel.
					QuestInfo temp = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
					if (temp != null && Convert.ToBoolean(PlayerPrefs.GetInt(KEY_SHOP_UNLOCK, 1)))
					{
						effLockAniPlay(_effLockAni);
						PlayerPrefs.SetInt(KEY_SHOP_UNLOCK, 0);           //bool false 값으로 넣지 못함 Int로 대체
						Debug.Log("lock lock ");
					}

					if (UserInfo.Instance.UserInfoData.accountInfo.level == Table<GlobalTableData>.GetProperty("TranscriptOpenLevel").Note && Convert.ToBoolean(PlayerPrefs.GetInt(KEY_TRIAL_UNLOCK, 1)))
					{
						effLockAniPlay(_effLockAni);
						PlayerPrefs.SetInt(KEY_TRIAL_UNLOCK, 0);
					}
				}
			}
			else if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kPvpMode)
			{
				// As for the shop and the trial, a missing key reads 1 ("not played") and writing 0
				// plays each PvP unlock effect once per device.
				if (UserInfo.Instance.UserInfoData.accountInfo.level == Table<GlobalTableData>.GetProperty("TeamMatchAccountLevel").Note && PlayerPrefs.GetInt(KEY_TEAMMATCH_UNLOCK, 1) == 1)
				{
					effLockAniPlay(_effLockAni);
					PlayerPrefs.SetInt(KEY_TEAMMATCH_UNLOCK, 0);
				}

				if (UserInfo.Instance.UserInfoData.accountInfo.level == Table<GlobalTableData>.GetProperty("PvpArenaAccountLevel").Note && PlayerPrefs.GetInt(KEY_PVP_UNLOCK, 1) == 1)
				{
					effLockAniPlay(_effLockAni);
					PlayerPrefs.SetInt(KEY_PVP_UNLOCK, 0);
				}
			}
		}
		//TownUI 잠금 이펙트 Disable
		else if (_effLockAni != null && !(_effLockAni.GetComponent<Animation>().isPlaying))
		{
			_effLockAni.gameObject.SetActive(false);       //잠금해제 이펙트 비활성화
		}
	}

	/// <summary>
	/// Sets the flags that PlayLockOpenAnimation reads. When the unlocking quest is present and the
	/// lock is still visible, the shop flag comes from PlayerPrefs (true until the effect has
	/// played) and the lock is hidden; without the quest the lock is hidden too. The trial lock is
	/// always hidden, and at exactly TranscriptOpenLevel the trial flag comes from PlayerPrefs.
	/// </summary>
	private void shopLockActive()
	{
		int shopQuest = Table<GlobalTableData>.GetProperty("MallButton_Disable").Note;
		QuestInfo temp = UserInfo.Instance.UserInfoData.GetQuestInfo(shopQuest);
		if (temp != null && _shopLockActive.activeSelf)
		{
			MessageBoxUI.Instance._isLockAniPlayShop = Convert.ToBoolean(PlayerPrefs.GetInt(KEY_SHOP_UNLOCK,1));
			_shopLockActive.SetActive(false);
		}

		if (temp == null)
		{
			_shopLockActive.SetActive(false);

		}

		int level = UserInfo.Instance.UserInfoData.accountInfo.level;
		int openLevel = Table<GlobalTableData>.GetProperty("TranscriptOpenLevel").Note;

		_trialOpenLock.SetActive(false);
		if (level == openLevel)
		{
			MessageBoxUI.Instance._isLockAniPlayTrial = Convert.ToBoolean(PlayerPrefs.GetInt(KEY_TRIAL_UNLOCK, 1));
		}
	}


	/// <summary>
	/// Turning an active effect off and on again restarts whatever it runs on enable, so a second
	/// call replays it.
	/// </summary>
	private void effLockAniPlay(GameObject _effLockAni)
	{
		if (_effLockAni.gameObject.activeSelf)
		{
			_effLockAni.gameObject.SetActive(false);
			_effLockAni.gameObject.SetActive(true);
		}
		else
		{
			_effLockAni.gameObject.SetActive(true);
		}
	}

	public void CloudDestroy()
	{
		if (FxCloudAnimation != null)
		{
			Destroy(FxCloudAnimation.gameObject);
			FxCloudAnimation = null;
		}
	}

	/// <summary>
	/// Once the cloud has been destroyed, the click lock is hidden every frame, so it can hold
	/// input only during the cloud opening.
	/// </summary>
	void LateUpdate()
	{
		if (FxCloudAnimation == null)
		{
			if (ClickLockPanel.Instance != null && ClickLockPanel.Instance.gameObject.activeInHierarchy)
			{
				ClickLockPanel.Instance.Hide();
			}
		}
	}

	/// <summary>
	/// Cleared by Show and by the opening sequence before it opens the activity screen; set by
	/// OnActivityButtonClick after it sends the activity request.
	/// </summary>
	public bool IsClickActivityButton { get; set; }
	public void OnActivityButtonClick()
	{
		ActivityInfo.Instance.Send_Activity_Info();
		IsClickActivityButton = true;

		if (SpriteNewActivity != null && SpriteNewActivity.gameObject.activeInHierarchy)
		{
			ShowActivityNewSign(false);
		}

		if (TopInfoUI.Instance.gameObject.activeInHierarchy)
		{
			TopInfoUI.Instance.Hide();
		}
	}

	public void ShowActivityNewSign(bool isshow)
	{
		if (SpriteNewActivity != null)
		{
			SpriteNewActivity.gameObject.SetActive(isshow);
		}
	}

	public void ShowShopNewSign()
	{
		_spriteNewSignShop.gameObject.SetActive(false);
	}

	/// <summary>
	/// Example: with cooldown entries only for 1102 and 1103, and a 1101 override whose
	/// OpenTypeNote the player has reached, neither entry matches 1101, otherIdCount reaches 2, and
	/// 1101 counts. With entries for 1101 (cooldown 30) and 1102, a 1101 with buy_count 0 counts
	/// through its own entry, while the 1102 entry only raises otherIdCount to 1. Any positive
	/// total shows the draw badge; ids outside 1101 to 1103 are ignored.
	/// </summary>
	public void ShowDrawNewSign()
	{
        int num = 0;
		int otherIdCount = 0;
        // Counts available draws for store ids 1101 to 1103. With no cooldown data, each listed id
        // counts. Otherwise, once adv_clear_index reaches the store's OpenTypeNote, an id counts
        // if its cooldown has run out or if no cooldown entry matches it. otherIdCount reaching the
        // cooldown count means every entry had a different id. Id 1101 also counts if never
        // bought; after a purchase it needs fewer than 5 buys and an expired cooldown.
        foreach (ShopOverrideData shopOverrideData in DrawUI.Instance._prShopUI.override_datas)
        {
            ShopOverrideData temp = shopOverrideData;
            Debug.Log("id =====" + temp.id);
			otherIdCount = 0;
            switch (temp.id)
            {
                case 1101:
                    if (DrawUI.Instance._prShopUI.cooltime_datas.Length > 0)
                    {
                        StoreTableData storeTableData = System.Array.Find(Table<StoreTableData>.DataList, rsh => rsh.ID == temp.id);
                        if (UserInfo.Instance.UserInfoData.adv_clear_index >= storeTableData.OpenTypeNote)
                        {
                            foreach (ShopCoolTimeData shopCoolTimeData in DrawUI.Instance._prShopUI.cooltime_datas)
                            {
                                if (temp.id == shopCoolTimeData.id)
                                {
                                    if (UserInfo.Instance.UserInfoData.adv_clear_index >= storeTableData.OpenTypeNote &&(temp.buy_count == 0 || (temp.buy_count < 5 && shopCoolTimeData.cool_time <= 0)))
                                    {
                                        num++;
                                    }
                                }
								else
								{
									otherIdCount++;
									if(otherIdCount == DrawUI.Instance._prShopUI.cooltime_datas.Length)
									{
										num++;

									}
								}
                            }
                        }
                    }
                    else
                    {
                        num++;
                    }
                    break;
                case 1102:
                    if (DrawUI.Instance._prShopUI.cooltime_datas.Length > 0)
                    {
                        StoreTableData storeTableData = System.Array.Find(Table<StoreTableData>.DataList, rsh => rsh.ID == temp.id);
                        if (UserInfo.Instance.UserInfoData.adv_clear_index >= storeTableData.OpenTypeNote)
                        {
                            foreach (ShopCoolTimeData shopCoolTimeData in DrawUI.Instance._prShopUI.cooltime_datas)
                            {
                                if (shopCoolTimeData.id == temp.id)
                                {
                                    if (UserInfo.Instance.UserInfoData.adv_clear_index >= storeTableData.OpenTypeNote && shopCoolTimeData.cool_time <= 0)
                                    {
                                        num++;
									}
								}		
								else
								{
									otherIdCount++;
									if(otherIdCount == DrawUI.Instance._prShopUI.cooltime_datas.Length)
									{
										num++;
									}
								}		
                            }
                        }
                    }
                    else
                    {
                        num++;
                    }
                    break;
                case 1103:
                    if (DrawUI.Instance._prShopUI.cooltime_datas.Length > 0)
                    {
                        StoreTableData storeTableData = System.Array.Find(Table<StoreTableData>.DataList, rsh => rsh.ID == temp.id);
                        if (UserInfo.Instance.UserInfoData.adv_clear_index >= storeTableData.OpenTypeNote)
                        {
                            foreach (ShopCoolTimeData shopCoolTimeData in DrawUI.Instance._prShopUI.cooltime_datas)
							{
								if(shopCoolTimeData.id == temp.id)
								{
									if (UserInfo.Instance.UserInfoData.adv_clear_index >= storeTableData.OpenTypeNote && shopCoolTimeData.cool_time <= 0)
									{
										num++;
									}
								}
								else
								{
									otherIdCount++;
									if(otherIdCount == DrawUI.Instance._prShopUI.cooltime_datas.Length)
									{
										num++;
									}
								}
                                
                            }
                        }
                    }
                    else
                    {
                        num++;
                    }
                    break;
                default:
                    break;
            }
        }
        Debug.LogError("num = " + num);
		SpriteNewDraw.gameObject.SetActive(num > 0);
	}

	public void OnRankButtonClick()
	{
		FightRankUI.Instance.Show();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kFightRankUI);
		Hide();
	}

	/// <summary>
	/// Below GuildLevelLimit, a message shows the required level. Otherwise guild members request
	/// their guild info and others get the join screen, and the lobby hides.
	/// </summary>
	public void OnGuildButtonClick()
	{
		if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("GuildLevelLimit").Note)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GateOpenMessage"),
				Table<GlobalTableData>.GetProperty("GuildLevelLimit").Note));
			return;
		}

		if (SociatyInfo.Instance.IsInGuild)
		{
			SociatyInfo.Instance.Send_Guild_Info();
		}
		else
		{
			SociatyInfo.Instance.Send_GuildUI_Without_Join();
		}

		Hide();
	}

	/// <summary>
	/// Walks the effects in order and stops at the first one already in the requested state,
	/// leaving later ones untouched.
	/// </summary>
	public void SetEffectsState(bool isShow)
	{
		for (int num = 0; num < UIEffects.Length; num++)
		{
			if (UIEffects[num].activeInHierarchy == isShow)
			{
				break;
			}

			UIEffects[num].SetActive(isShow);
		}
	}

	/// <summary>
	/// Ignored while a child Animation is playing, so isShow flips only when a show or hide
	/// animation actually starts. GetComponentInChildren returns the first Animation found on this
	/// object or its children.
	/// </summary>
	public void OnClickExtendButton()
	{
		if (!isShow)
		{
			//open
			if (GetComponentInChildren<Animation>().isPlaying)
			{
				return;
			}

			_spriteExtend.enabled = false;
			StartCoroutine("ButtonsShow");
		}
		else
		{
			//close
			if (GetComponentInChildren<Animation>().isPlaying)
			{
				return;
			}

			_spriteExtend.enabled = true;
			StartCoroutine("ButtonsHide");
		}

		isShow = !isShow;
	}

	/// <summary>
	/// Plays the button group animation; the one-second wait after it does nothing further.
	/// </summary>
	IEnumerator ButtonsShow()
	{
		GetComponentInChildren<Animation>().Play("Buttons_Appear");
		yield return new WaitForSeconds(1f);
	}

	IEnumerator ButtonsHide()
	{
		GetComponentInChildren<Animation>().Play("Buttons_Disappear");
		yield return new WaitForSeconds(1f);
	}

	public void OnClickRewardButton()
	{
		if (MailUI.Instance != null)
		{
			MailUI.Instance.Show();
			LobbyRewardNew(false);
		}
	}

	private void LobbyRewardNew(bool state)
	{
		if (state)
		{
			_spriteRewardNewSign.gameObject.SetActive(true);
		}
		else
		{
			_spriteRewardNewSign.gameObject.SetActive(false);
		}
	}

	public void OnClickProtectiveButton()
	{
		if (ShopUI.Instance != null)
		{
			ShopUI.Instance.OnClickTopProtectiveButton();
		}
	}

	public void OnClickPictureButton()
	{
		if (PictureBookUI.Instance != null)
		{
			PictureBookUI.Instance.Send_C2S_Book_Hero_Info();
			ItemInven.Instance.Send_C2S_Item_Inven(true);
		}
	}

	public void On_HandinHand()
	{
		int level = GlobalTable.GetNote("Comrades_GradeLimit");

		if (UserInfo.Instance.UserInfoData.accountInfo.level >= level)
		{
            FRIEND_ZMUI.Instance.Show(true);
		}
		else
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("InviteLimitLevel"), level));
		}
	}

	/// <summary>
	/// Starts the boss shortcut only when the level check passes; otherwise the check shows its own
	/// message.
	/// </summary>
	public void OnClickFasterBossBut()
	{
		if (CheckLevel())
		{
			Debug.LogError("OnClickFasterBossBut");
			StartCoroutine("WaitFasterBoss");
		}
		Debug.LogError("failed  Enter faster boss activity");
	}

	public void OnClickFasterChallengeBut()
	{
		if (CheckLevel())
		{
			Debug.LogError("OnClickFasterChallengeBut");
			StartCoroutine("WaitFasterChallenge");
		}
		Debug.LogError("failed  Enter faster Challenge activity");
	}

	public void OnClickHuntingBut()
	{
		if (CheckLevel())
		{
			Debug.LogError("OnClickHuntingBut");
			StartCoroutine("WaitHunting");
		}
		Debug.LogError("failed  Enter Hunting boss activity");
	}

	/// <summary>
	/// The guild shortcut requires guild membership.
	/// </summary>
	public void OnClickGuidBut()
	{
		if (CheckIsGuid())
		{
			Debug.LogError("OnClickGuidBut");
			StartCoroutine("WaitFasterGuid");
		}
		Debug.LogError("OnClickGuidBut");
	}
	/// <summary>
	/// Sends the team battle join check and opens the PvP arena directly.
	/// </summary>
	public void OnClickFreeBattleBut()
	{
		Debug.LogError("OnClickFreeBattle");
		FreeBattleEnter();
		PvpModeUI.Instance.OnPvpArenaClick();
	}

	public void FreeBattleEnter()
	{
		AccountUI.Instance.SendCheckTeamBattleJoin();
	}

	/// <summary>
	/// Same level gate and requests as OnGuildButtonClick, without hiding the lobby.
	/// </summary>
	public void FasterGuildEnter()
	{
		if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("GuildLevelLimit").Note)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GateOpenMessage"),
				Table<GlobalTableData>.GetProperty("GuildLevelLimit").Note));
			return;
		}

		if (SociatyInfo.Instance.IsInGuild)
		{
			SociatyInfo.Instance.Send_Guild_Info();
		}
		else
		{
			SociatyInfo.Instance.Send_GuildUI_Without_Join();
		}
	}

	public bool CheckIsGuid()
	{
		if (SociatyInfo.Instance.IsInGuild)
		{
			return true;
		}
		else
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildJoinOrCreate"));
		}
		return false;
	}

	/// <summary>
	/// Uses TranscriptOpenLevel, the trial screen's open level, for the boss, challenge and hunting
	/// shortcuts.
	/// </summary>
	public bool CheckLevel()
	{
        int level = UserInfo.Instance.UserInfoData.accountInfo.level;
        int openLevel = Table<GlobalTableData>.GetProperty("TranscriptOpenLevel").Note;
        if (level < openLevel)
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("TranscriptLimitAccountLevel"), openLevel));
            return false;
        }

		return true;
	}


    /// <summary>
    /// Each shortcut coroutine opens its screen and waits a fixed time (0.4 seconds here, 0.3 in
    /// the others) for it to be ready. It then triggers the target entry and hides the lobby.
    /// </summary>
    private IEnumerator WaitFasterGuid()
    {
        FasterGuildEnter();
        yield return new WaitForSeconds(0.4f);
		GuildUIWithJoin.Instance.OnClickGuildPvpButton();
		Hide();
    }

	/// <summary>
	/// Picks the panel just before the first locked one, which is the last unlocked panel. With
	/// panels 0 and 1 unlocked and 2 locked, num stops at 2 and panel 1 is clicked. With no locked
	/// panel, the last one is clicked; if the first panel is locked, only an error is logged.
	/// </summary>
	private IEnumerator WaitFasterChallenge()
	{
        FasterOnTrialEnter();
		yield return new WaitForSeconds(0.3f);
		MagicTrialUI.Instance.ChallengeEnterClick();
        challengePanel tempPanel = null;

		int num = 0;
		for (; num < ChallengeUI.Instance._disableObj.Count; num++)
		{
            tempPanel = ChallengeUI.Instance._disableObj[num].GetComponent<challengePanel>();
            if (tempPanel._Object_Lock.activeSelf)
            {
                break;
            }
		}
		if (num > 0)
		{
			ChallengeUI.Instance._disableObj[num - 1].GetComponent<challengePanel>().OnClickCharacter();
		}
		else
		{
            Debug.LogError("Wrong Challenge");
		}
		Hide();
	}

	private IEnumerator WaitFasterBoss()
	{
		FasterOnTrialEnter();
		yield return new WaitForSeconds(0.3f);
        MagicTrialUI.Instance.WorldBossEnterClick();
		Hide();
	}

	private IEnumerator WaitHunting()
	{
		FasterOnTrialEnter();
		yield return new WaitForSeconds(0.3f);
		MagicTrialUI.Instance.OnClickTransBossBtn();
		Hide();
    }

    /// <summary>
    /// Same setup as OnTrialButtonClick without the level check; its callers run CheckLevel first.
    /// </summary>
    public void FasterOnTrialEnter()
    {
        if (AdvQuestUI.Instance == null)
        {
            GameObject obj;

            if (GameOptionsUI.Instance.IsJoystick)
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
            else
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);

            obj.GetComponent<AdvQuestUI>().AddPacket();
        }

        MagicTrialUI.Instance.Show();
        MagicTrialUI.Instance.SendChallengeData();

        TopInfoUI.Instance.Show();
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kMagicTrialUI);
    }


    /// <summary>
    /// Sends an empty challenge data request and marks it as awaiting a reply.
    /// </summary>
    public void SendChallengeData()
    {
		CPacket msg = new CPacket();
        C2S_ChallengeDataInfo info = new C2S_ChallengeDataInfo();

	    msg.AddBsonPacket(info, PacketType.challenge_datainfo);
		ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

	public void On_DynamicStore()
	{
		DynamicStore.Instance.Show();
	}

    #region GG, FB ID Binding

	public void OnClickIDBindingBtn()
    {
		if(UIBinding != null)
        	UIBinding.Show();

		Debug.LogError("click the binding btn ");
    }
    #endregion

    #region 용맥 추측하기. 2016.11.24)

    /// <summary>
    /// The UI effects are switched off before the guess window opens.
    /// </summary>
    public void OnClickGuessButton()
    {
        SetEffectsState(false);
        GuessUI.Instance.Show();
    }
	#endregion

    #region 팀전 & knight 2017.02.24.
	public GameObject ObjGuess;
	public UISprite _spriteTeamBattleNewSign;
	public UISprite _spriteTownBattleNewSign;

    public void OnClickMineButton()
    {
		Hide();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
		TopInfoUI.Instance.SetTitleLabel(InGameMessageTable.GetPropertyFromLanguage("ResSystemName"));
		PvpTeamManager.Instance.Send_C2S_PvpTeamResourcesQuery();
    }

	/// <summary>
	/// A true argument shows the badge; false hides it only when neither the resource flag nor the
	/// knight flag is set.
	/// </summary>
	public void CheckTeamBattleNewSign(bool isShow)
	{
		if (isShow)
		{
			_spriteTeamBattleNewSign.gameObject.SetActive(true);
		}
		else
		{
			if (!isResourceNewSign && !isKnightNewSign)
			{
				_spriteTeamBattleNewSign.gameObject.SetActive(false);
			}
			else
			{
				_spriteTeamBattleNewSign.gameObject.SetActive(true);
			}
		}
	}

	public bool isResourceNewSign = false;
	public bool isKnightNewSign = false;

	
	/// <summary>
	/// Registers the reply handler on each call, then asks for the user's mine data by the account
	/// id field.
	/// </summary>
	public void Send_C2S_BattleUserQuery()
	{
        PacketManager.Instance.AddPacket(PacketType.mines_info, BattleUserQuery_Recv);

		CPacket msg = new CPacket();

		BattleResEnter.C2S_BattleUserQuery battleUserInfo = new BattleResEnter.C2S_BattleUserQuery();
		battleUserInfo.userId = UserInfo.Instance.UserInfoData.kakaoid;

		msg.AddBsonPacket(battleUserInfo, PacketType.mines_info);
		ClientSocket.Instance.SendPacketWaitRequest(msg);
    }

	/// <summary>
	/// Ignores the reply when BattleResEnter exists. On result 0, the resource badge lights at the
	/// first mine whose GainTime exceeds 3600, and clears when there are no mines or none exceed
	/// it; other results change nothing. Example: GainTimes of 1200 and 4000 light it at the second
	/// mine.
	/// </summary>
	void BattleUserQuery_Recv(CPacket packet)
	{
        if (BattleResEnter.Instance != null)
        {
            return;
        }

		BattleResEnter.S2C_BattleUserQuery prUserQuery = packet.GetBsonPacket<BattleResEnter.S2C_BattleUserQuery>();

		switch(prUserQuery.result)
		{
			case 0:
                if(prUserQuery.myMines.Length <= 0)
                {
                    isResourceNewSign = false;
					PvpModeUI.Instance.PvpResources_NewSign.SetActive(false);
					Instance.CheckTeamBattleNewSign(false);
                }

				for (int i = 0; i < prUserQuery.myMines.Length; ++i)
				{
					if (prUserQuery.myMines[i].GainTime > 3600)
					{
						Instance.CheckTeamBattleNewSign(true);
						PvpModeUI.Instance.PvpResources_NewSign.SetActive(true);
						isResourceNewSign = true;
						break;
					}

					if (i == prUserQuery.myMines.Length - 1)
					{
						isResourceNewSign = false;
						PvpModeUI.Instance.PvpResources_NewSign.SetActive(false);
						Instance.CheckTeamBattleNewSign(false);
					}
				}
				
				break;
		}
	}
    #endregion

	#region town Attack
	/// <summary>
	/// Each attack notification formats the attacker's name into a localized message and pushes it
	/// as an under-attack message box.
	/// </summary>
	private void Recv_S2C_town_capture_notify(CPacket packet)
	{
		if (packet != null)
		{
			S2C_Town_BeAttack prBeAttack = packet.GetBsonPacket<S2C_Town_BeAttack>();

			MessageBoxUI.Instance.PushMessageBoxForBeAttack(string.Format(InGameMessageTable.GetPropertyFromLanguage("BeAttackPlunderTip"), prBeAttack.player));
		}
	}

	private void Recv_S2C_knight_battle_notify(CPacket packet)
	{
		if (packet != null)
		{
			S2C_Pvp_BeAttack prBeAttack = packet.GetBsonPacket<S2C_Pvp_BeAttack>();

			MessageBoxUI.Instance.PushMessageBoxForBeAttack(string.Format(InGameMessageTable.GetPropertyFromLanguage("BeAttackKnightTip"), prBeAttack.player));
		}
	}

	private void Recv_S2C_mines_battle_notify(CPacket packet)
	{
		if (packet != null)
		{
			BattleResReady.S2C_Mine_BeAttack prBeAttack = packet.GetBsonPacket<BattleResReady.S2C_Mine_BeAttack>();

			MessageBoxUI.Instance.PushMessageBoxForBeAttack(string.Format(InGameMessageTable.GetPropertyFromLanguage("BeAttackResourceTip"), prBeAttack.player));
		}
	}
	#endregion
}
