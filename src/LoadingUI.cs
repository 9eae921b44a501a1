/*
 * LoadingUI is a single loading overlay that covers scene changes and tells the right game system
 * when the new scene is ready. LoadSecene shows the overlay with a random hero card and tip. For
 * states that reuse objects already in the town scene, it then runs WaitStart straight away. For
 * all other states it runs LoadStart, which frees resources, switches to an empty scene and begins
 * an async load. Update polls that load and, once it is done, starts WaitStart and the optional
 * monster progress slider. WaitStart dispatches on _state to the matching manager or panel, often
 * rewrites _state to kTownLobby, and finally hides the overlay. _state, _bLoading, _asyncOperation
 * and _isLoading are shared between these steps, so their order matters.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class LoadingUI : MonoBehaviour
{
    /// <summary>
    /// Scene names that callers pass to LoadSecene; its switch compares against the lobby, bridge,
    /// UI, hero background and town names to leave battle mode.
    /// </summary>
    public const string UI_SCENE = "UIScene";
    public const string PVP_TEAM_SCENE = "Pvp_001";
    public const string kLOBBY_BRIDGE_SCENE = "LobbyBridge";
    public const string kLOBBY_SCENE = "lobby";
    public const string kPVP_ARENA_SCENE = "Scuffle";
    public const string kHERO_BG_SCENE = "HeroBG";
    public const string kTOWN_MAIN = "town_main";
    /// <summary>
    /// Holds the same string as kPVP_ARENA_SCENE, so the two constants name one scene.
    /// </summary>
    public const string kGUILD_QUEST_SCENE = "Scuffle";
    
    /// <summary>
    /// Full-screen background of the overlay; LoadSecene turns it on together with _heroUI except
    /// during a town battle to town battle or PvE reload.
    /// </summary>
    public UISprite _BG;

	/// <summary>
	/// Async load started by LoadStart; Update watches it, and WaitStart sets it back to null.
	/// </summary>
	AsyncOperation _asyncOperation = null;
	public string _loadSceneName;

	/// <summary>
	/// Arms Update's completion check; only LoadStart sets it true, and every path that starts
	/// WaitStart sets it false so WaitStart runs once per load.
	/// </summary>
	bool _bLoading = false;

	public bool _bQuestScene;
	public bool _bPvpScene;
	public bool _bPvpTeamScene;

	public UILabel _heroName;
	public UILabel _staticLabel_LoadingHeroGrade;
	public UILabel _staticLabel_LoadingHeroType; 
	public UILabel _label_LoadingHeroType;
    public UILabel _staticLabel_LoadingHeroGetInfo; 
	public UILabel _label_LoadingHeroGetInfo; 
    public UILabel _label_LoadingTip; 
	public UISprite _sprite_HeroSprite; 
    public UISprite[] _stars; 
    public UITable _starTable;

    public UISlider _monsterSlider;

	public GameObject _heroUI;
    
    /// <summary>
    /// Last non-empty quest tip, kept so that a later quest load with no info reuses it.
    /// </summary>
    private string questInfo;

	/// <summary>
	/// Rows of the loading table whose ViewCheck is set; SetLoadingHeroUI picks one at random, so
	/// it needs at least one such row.
	/// </summary>
	List<LoadingTableData> _loadingTableDataList = new List<LoadingTableData> ();
    /// <summary>
    /// Row count of the tip table, read once in Awake and used as the exclusive upper bound when a
    /// tip is picked.
    /// </summary>
    int _tipStringLength;

    /// <summary>
    /// Singleton reference set by the first Awake; later copies destroy themselves.
    /// </summary>
    static LoadingUI _instance = null;
    public static LoadingUI Instance { get { return _instance; } }

    /// <summary>
    /// Current loading target; LoadSecene reads the old value to decide whether a real scene load
    /// is needed, and WaitStart reads the new one to dispatch.
    /// </summary>
    LoadingUIState _state = LoadingUIState.kNone;

    public LoadingUIState State { get { return _state; } }

    /// <summary>
    /// True only on the full scene-load path, from LoadSecene until WaitStart finishes.
    /// </summary>
    bool _isLoading;
    
    void Awake()
    {
        // A second instance destroys its own GameObject and returns before touching _instance or
        // the tables.
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;
        // The overlay starts hidden; LoadSecene activates it when a load begins.
        gameObject.SetActive(false);

		// Copies only the rows marked ViewCheck, so rows without that flag never appear as the
		// loading hero.
		for (int i = 0; i < Table<LoadingTableData>.Count; ++i) 
		{
			if(Table<LoadingTableData>.DataList[i].ViewCheck)
				_loadingTableDataList.Add(Table<LoadingTableData>.DataList[i]);
		}

		// Fixed captions are localised once here; the per-load values are filled by
		// SetLoadingHeroUI.
		_staticLabel_LoadingHeroGrade.text = InGameMessageTable.GetPropertyFromLanguage ("_staticLabel_LoadingHeroGrade");
		_staticLabel_LoadingHeroType.text = InGameMessageTable.GetPropertyFromLanguage ("_staticLabel_LoadingHeroType");
        _staticLabel_LoadingHeroGetInfo.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_LoadingHeroGetInfo");
                
        _tipStringLength = TipStringTable.Instance.Table.Length;
    }

    /// <summary>
    /// Lets other code see that a full scene load is in progress; the early-return paths of
    /// LoadSecene never set it.
    /// </summary>
    public bool IsLoading
    {
        get { return _isLoading; }   
    }

    /// <summary>
    /// Entry point for every transition: sceneName is only used on the full-load path and for the
    /// battle flag, while state selects both the path and what WaitStart does afterwards. questInfo
    /// replaces the random tip only for the adventure quest, lobby, replay and next-play states.
    /// </summary>
    public void LoadSecene(string sceneName, LoadingUIState state, string questInfo = "")
    {
		SetMonserSlider (false);
		// Cancels any WaitStart, LoadStart or monster-slider coroutine left from an earlier call,
		// so a new request replaces rather than overlaps the old one.
		StopAllCoroutines ();

		gameObject.SetActive (true);

		// ConnectUI stays shown until WaitStart hides it, on every path.
		ConnectUI.Instance.Show ();
		
        // The hero card and tip are refreshed on every call, even on the paths that return without
        // loading a scene.
        SetLoadingHeroUI();        

        _loadSceneName = sceneName;
        // Only these non-battle scene names clear the battle flag; any other name leaves it as it
        // was.
        switch ( sceneName )
        {
            case UI_SCENE:
            case kLOBBY_BRIDGE_SCENE:
            case kLOBBY_SCENE:
            case kHERO_BG_SCENE:
            case kTOWN_MAIN:
		{
			BattleManager.Instance.IsInBattleSecene = false;
			break;
		}
            
        }           

        // Hero background states never load a scene: the background object in the town scene is
        // shown and WaitStart runs at once.
        if ( state == LoadingUIState.kSomeoneHeroBG || state == LoadingUIState.kHeroBG )
        {
            TownPositionInfo.Instance.ShowHeroBG();

            _state = state;
            // Started by name, so the StopAllCoroutines call at the top of a later LoadSecene can
            // cancel it.
            StartCoroutine("WaitStart");

            // Cleared so that Update does not start a second WaitStart from an older async load.
            _bLoading = false;
            return;
        }


        // Going to the town lobby when its object is already active in the hierarchy only re-shows
        // it, with no scene load.
        if ( state == LoadingUIState.kTownLobby &&
            TownPositionInfo.Instance != null &&
            TownPositionInfo.Instance.TownLobbyObj != null &&
            TownPositionInfo.Instance.TownLobbyObj.activeInHierarchy )
        {
            TownPositionInfo.Instance.ShowTownLobby();

            _state = state;
            StartCoroutine("WaitStart");

            _bLoading = false;

            return;
        }

        // && binds tighter than ||, so each kTownLobby test is paired with its own _state test.
        if ( state == LoadingUIState.kTownLobby && _state == LoadingUIState.kHeroBG ||
             state == LoadingUIState.kTownLobby && _state == LoadingUIState.kSomeoneHeroBG ||
             state == LoadingUIState.kTownLobby && _state == LoadingUIState.kTownLobby ||
             state == LoadingUIState.kSomeoneHeroBG ||
             state == LoadingUIState.kTownBattleReady ||
             state == LoadingUIState.kAdvReady ||
             state == LoadingUIState.kPvpTeamReady ||
             state == LoadingUIState.kPvpArenaReady ||
             state == LoadingUIState.kSomeoneTownBG || 
			 state == LoadingUIState.kChallengeRedy ||
			 state == LoadingUIState.kTrialReady)
        {
            TownPositionInfo.Instance.ShowTownLobby();

            _state = state;
            StartCoroutine("WaitStart");

            _bLoading = false;
            return;
        }


        // From here on a real scene load follows, and IsLoading reports true until WaitStart ends.
        _isLoading = true;

			// Going from a town battle into another town battle or a town PvE leaves the hero card
			// and background in whatever visibility they already had; every other full load shows
			// them.
			if (_state == LoadingUIState.kTownBattle && (state == LoadingUIState.kTownBattle || state == LoadingUIState.kTownPve))
			{
			}
			else
			{
				_heroUI.SetActive (true);
				_BG.gameObject.SetActive ( true );
			}
            // Quest-related loads show the quest info instead of the random tip chosen by
            // SetLoadingHeroUI.
            if (state == LoadingUIState.kAdvQuest || state == LoadingUIState.kAdvLobby || state == LoadingUIState.kAdvReplay || state == LoadingUIState.kAdvNextPlay)
            {
                SetLoadingQuestTip(questInfo);
            }

        // _state must be set before LoadStart so that WaitStart, started later from Update,
        // dispatches on the new target.
        _state = state;
        StartCoroutine("LoadStart");
    }

	// Use this for initialization
	void Start ()
    {
        
    }

    /// <summary>
    /// Polls each frame while the overlay is active; _bLoading is true only after LoadStart has
    /// created _asyncOperation.
    /// </summary>
    void Update()
    {
        if ( _bLoading && _asyncOperation != null )
        {
            if (_asyncOperation.isDone )
            {
                // WaitStart runs synchronously up to its first yield inside this call, so for most
                // states it has already hidden the overlay before StartAddUislider runs.
                StartCoroutine("WaitStart");
				StartAddUislider();
				
				// Disarms the poll so completion is handled once per load.
				_bLoading = false;
            }
        }
    }

	/// <summary>
	/// Always resets the value to 0, whether the slider is being shown or hidden.
	/// </summary>
	public void SetMonserSlider(bool trigger)
	{
		_monsterSlider.value = 0;
		_monsterSlider.gameObject.SetActive (trigger);
	}

	/// <summary>
	/// Shows the monster progress slider only when QuestManager has asked for it. The coroutine is
	/// started only if the overlay is still active, because Unity cannot start a coroutine on an
	/// inactive object.
	/// </summary>
	void StartAddUislider()
	{
		if(QuestManager.Instance.startMonsterSlider)
		{
			SetMonserSlider (true);
			if (gameObject.activeSelf)
				StartCoroutine ("WaitCreatMonsters");
		}
	}

	/// <summary>
	/// Tracks monster creation as a fraction of maxMonstersNum and loops once per frame until the
	/// current count equals the maximum.
	/// </summary>
	IEnumerator WaitCreatMonsters()
	{
		// Clears the request so that one load starts the slider at most once.
		QuestManager.Instance.startMonsterSlider = false;

		// Held as a float so the division below is fractional; with 3 of 4 monsters the value is
		// 0.75 rather than integer 0.
		float _tempMax = QuestManager.Instance.maxMonstersNum;	

		while(QuestManager.Instance.currentMonstersNum != _tempMax)
		{
			_monsterSlider.value = QuestManager.Instance.currentMonstersNum / _tempMax ;
			// At three quarters or more the bar jumps to full; for example 2 of 4 shows 0.5, while
			// 3 of 4 shows 1.
			if (_monsterSlider.value >= 0.75)
				_monsterSlider.value = 1;
			yield return 0;
		}
		
		yield return 0;
	}

	/// <summary>
	/// Waits 0.1 seconds, then hides and resets the slider, logging an error-level message before
	/// and after.
	/// </summary>
	IEnumerator WaitSecondsClose()
	{
		Debug.LogError ("WaitSecondsClose");
		yield return new WaitForSeconds (0.1f);
		SetMonserSlider (false);
		Debug.LogError ("WaitSecondsClose");
	}
    
    /// <summary>
    /// Fills the hero card from a random visible table row and picks a random tip; called on every
    /// LoadSecene.
    /// </summary>
    void SetLoadingHeroUI()
    {
		// Integer Random.Range excludes its upper bound, so idx runs from 0 to Count - 1; an empty
		// list would make index 0 out of range.
		int idx = UnityEngine.Random.Range ( 0, _loadingTableDataList.Count );

		LoadingTableData data = _loadingTableDataList[idx];
        _heroName.text = data.Name;
        _label_LoadingHeroType.text = data.HeroType;
        _label_LoadingHeroGetInfo.text = data.GetHero;
		_sprite_HeroSprite.spriteName = data.ImageCode;

        // The upper bound is exclusive and the lower bound is 1, so with 5 tips the number is 1 to
        // 4 and tip 0 is never chosen.
        int num = UnityEngine.Random.Range(1, _tipStringLength);        
        _label_LoadingTip.text = TipStringTable.GetProperty(num).Text;

        // Shows as many stars as the row's Grade; with 5 star sprites and grade 3, stars 0 to 2
        // are on and 3 to 4 are off.
        for (int i=0; i<_stars.Length; ++i)
        {
            _stars[i].gameObject.SetActive( i < data.Grade );
        }
        // Re-lays out the table after the visibility changes so the visible stars stay packed
        // together.
        _starTable.Reposition();
    }

    /// <summary>
    /// A null or empty info keeps the previously stored text, so a replay or lobby return shows the
    /// last quest tip again.
    /// </summary>
    void SetLoadingQuestTip(string info)
    {
        if(!string.IsNullOrEmpty(info))
        {
            questInfo = info;
        }
        _label_LoadingTip.text = questInfo;
    }


	/// <summary>
	/// Runs the full scene switch: frees resources, passes through an empty scene, then starts the
	/// async load that Update waits on.
	/// </summary>
	IEnumerator LoadStart()
    {
		// The two end-of-frame waits let the freshly activated overlay render before the blocking
		// cleanup and scene change below.
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		
		// Resource cache and object pool are cleared before leaving the scene, so nothing pooled
		// from the old scene carries over into the new one.
		ResourceManager.Instance.ClearRes ();
		
		AdvQuestUI.opemReplay = false;

		ObjectPool.pool.Clear ();
		
		// Switching to the scene named Empty first, then unloading unused assets and forcing a
		// collection, keeps as little of the old scene as possible in memory while the next one
		// loads.
		Application.LoadLevel ("Empty");
		
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		
		// Starts the real target load; completion is detected by Update, not here.
		_asyncOperation = Application.LoadLevelAsync (_loadSceneName);
		
		// Arms the poll in Update; it must come after _asyncOperation is assigned, because Update
		// also checks for null.
		_bLoading = true;
	}

	/// <summary>
	/// Runs once the target scene is ready, or straight away on the no-load paths. It hides
	/// ConnectUI, flushes loading packets, calls the system that owns _state, and then hides the
	/// overlay.
	/// </summary>
	IEnumerator WaitStart()
	{
        ConnectUI.Instance.Hide();
		// Clearing the async operation means Update's poll cannot fire again for this load.
		_asyncOperation = null;		
		PacketManager.Instance.PushLoadingPacket ();

        // Many cases rewrite _state to kTownLobby after opening a panel inside the town scene, so
        // a later LoadSecene treats the player as being in the town lobby and may skip the scene
        // load. States without a case here only hide the overlay.
        switch ( _state )
        {
            case LoadingUIState.kLobbyBridge:
                TownInfo.Instance.Send_C2S_TownInfo();
                break;
            case LoadingUIState.kLobby:               
                TownInfo.Instance.Send_C2S_TownInfo();
                break;

            case LoadingUIState.kAdvQuest:
                QuestManager.Instance.LoadQuestDate();
                break;
            case LoadingUIState.kBattleChallenge:
                ChallengeBattleManager.Instance.ChallengeSceneLoadComplete();
                break;
            case LoadingUIState.kPvpTeam:

                BattleStartUI.Instance.Show();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);

                PvpTeamManager.Instance.PvpTeamStart();

                PvpTeamBattleUI.Instance.Show();
				// When the enemy id differs from the local user's id, the lobby, reward and
				// ranking panels and the top bar are hidden for the battle; otherwise they stay as
				// they are.
				if (PvpTeamManager.Instance != null &&
                    UserInfo.Instance.UserInfoData.kakaoid != PvpTeamManager.Instance._enemy_uid)
				{
					if (PvpTeamInfoUI.Instance != null)
						PvpTeamInfoUI.Instance.Hide ();
					if (PvpTeamMyReward.Instance != null)
						PvpTeamMyReward.Instance.Hide();
					if (PvpTeamRewardList.Instance != null)
						PvpTeamRewardList.Instance.Hide();
					if (HeroBG.Instance != null)
						HeroBG.Instance.Hide();
					// The town battle lobby is hidden only if the top bar was in that lobby state.
					if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby &&
                        TownBattleLobbyUI.Instance != null)
						TownBattleLobbyUI.Instance.Hide();
					if (TownBattleRankUI.Instance != null)
						TownBattleRankUI.Instance.Hide();

					TopInfoUI.Instance.Hide ();
				}

                break;

            // Unlike the other team battles, the guild war hides its panels and the top bar
            // without checking the enemy id.
            case LoadingUIState.kGuildNewWar:

                BattleStartUI.Instance.Show();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);

                PvpTeamManager.Instance.GuildWarStart();

                PvpTeamBattleUI.Instance.ShowGuildWar();

                if (PvpTeamInfoUI.Instance != null)
                    PvpTeamInfoUI.Instance.Hide();
                if (PvpTeamMyReward.Instance != null)
                    PvpTeamMyReward.Instance.Hide();
                if (PvpTeamRewardList.Instance != null)
                    PvpTeamRewardList.Instance.Hide();
                if (BattleResourcesMannger.Instance != null)
                    BattleResourcesMannger.Instance.Hide();
                if (PvpTeamResultUI.Instance != null)
                    PvpTeamResultUI.Instance.Hide();

                TopInfoUI.Instance.Hide();
                break;

            case LoadingUIState.kGuildWarUI:

                GuildWar.Instance.Show();
                if (AltarUI.Instance != null)
                    AltarUI.Instance.Hide();

                // On a win, one of two messages is pushed, chosen by whether Is_Occupy is 0.
                if (PvpTeamManager.Instance._isWin == PvpTeamManager.BattleResult.kWIN)
                {
                    if (AltarUI.Instance.Is_Occupy == 0)
                        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NewGuildWar_AttackUI_Win"));
                    else
                        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NewGuildWar_ AttackMsg_Win"));
                }

                if (PvpTeamResultUI.Instance != null)
                    PvpTeamResultUI.Instance.Hide();
                break;

            // Same flow as kPvpTeam, but it starts the resource battle and shows its variant of
            // the battle UI.
            case LoadingUIState.kPvpResourcesTeam:

                BattleStartUI.Instance.Show();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);

                PvpTeamManager.Instance.PvpResStart();

                PvpTeamBattleUI.Instance.ShowRes();
                if (PvpTeamManager.Instance != null &&
                    UserInfo.Instance.UserInfoData.kakaoid != PvpTeamManager.Instance._enemy_uid)
                {
                    if (PvpTeamInfoUI.Instance != null)
                        PvpTeamInfoUI.Instance.Hide();
                    if (PvpTeamMyReward.Instance != null)
                        PvpTeamMyReward.Instance.Hide();
                    if (PvpTeamRewardList.Instance != null)
                        PvpTeamRewardList.Instance.Hide();
                    if (HeroBG.Instance != null)
                        HeroBG.Instance.Hide();
                    if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby &&
                        TownBattleLobbyUI.Instance != null)
                        TownBattleLobbyUI.Instance.Hide();
                    if (TownBattleRankUI.Instance != null)
                        TownBattleRankUI.Instance.Hide();
                    TopInfoUI.Instance.Hide();
                }
                break;

            // Same flow as kPvpTeam for the knight duel, with its own start call and battle UI.
            case LoadingUIState.kKnight:

                BattleStartUI.Instance.Show();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);

                PvpTeamManager.Instance.KnightStart();

                PvpTeamBattleUI.Instance.ShowKnight();
                if (PvpTeamManager.Instance != null &&
                    UserInfo.Instance.UserInfoData.kakaoid != PvpTeamManager.Instance._enemy_uid)
                {
                    if (PvpTeamInfoUI.Instance != null)
                        PvpTeamInfoUI.Instance.Hide();
                    if (PvpTeamMyReward.Instance != null)
                        PvpTeamMyReward.Instance.Hide();
                    if (PvpTeamRewardList.Instance != null)
                        PvpTeamRewardList.Instance.Hide();
                    if (HeroBG.Instance != null)
                        HeroBG.Instance.Hide();
                    if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby &&
                        TownBattleLobbyUI.Instance != null)
                        TownBattleLobbyUI.Instance.Hide();
                    if (TownBattleRankUI.Instance != null)
                        TownBattleRankUI.Instance.Hide();
                    TopInfoUI.Instance.Hide();
                }
                break;
            case LoadingUIState.kKnightUI:
                // Returning to the knight duel screen counts as being in the town lobby for later
                // loads.
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                PvpTeamManager.Instance.ShowKnightDuelUI();
                KnightDuelUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpTeamLobby);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kKnightDuelUI);
                TopInfoUI.Instance.Show();
                break;
            case LoadingUIState.kTestAdvQuest:
                TestMain.Instance.LoadedBackGround();
                
                break;

            // Restores the town lobby screen from the top bar state, checked in order: the friend
            // panel with a real enemy who is not the local user, then a return from the town
            // battle map enemy info, then town battle mode, then the town battle lobby or PvE
            // states, which are left unchanged; otherwise the top bar is reset to the town lobby.
            case LoadingUIState.kTownLobby:
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                TownLobbyUI.Instance.TownSceneLoadComplete();
                if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kFriendUI &&
                    PvpTeamManager.Instance._enemy_uid != string.Empty &&
                    PvpTeamManager.Instance._enemy_uid != UserInfo.Instance.UserInfoData.kakaoid)
                {
                    TownLobbyUI.Instance.OnFriendButtonClick();
                }
                else if ( TopInfoUI.Instance._preState == TopInfoUI.TopInfoUIState.kHeroUITownBattleMapEnemyInfo )
                {
                    TownLobbyUI.Instance.OnTownBattleLobbyClick();
                    TownBattleModeUI.Instance.OnNextButtonClick();
                    TownBattleModeUI.Instance.OnTownDailyBattleClick();
                }
                else if ( TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleMode )
                {
                    TownLobbyUI.Instance.OnTownBattleLobbyClick();

                    if ( TownBattleModeUI.Instance != null ) 
                        TownBattleModeUI.Instance.OnTownBattlePVPClick();

                    if ( TownBattleInfoUI.Instance != null )
                        TownBattleInfoUI.Instance.RankShow();
                }
                else if(TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby || TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattlePve)
                {
                    // This break leaves the whole switch, so the top bar keeps its current state,
                    // and the quest wait and Hide below still run.
                    break;
                }
                else
                {
                    TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownLobby);
                }
                break;

            // Town battle and town PvE share the same setup and differ only in the completion call
            // to TownBattleManager.
            case LoadingUIState.kTownBattle:

                ConnectUI.Instance.Hide();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownBattleBGM").StringNote);
                TopInfoUI.Instance.Hide();
                TownBattleUI.Instance.Show();

                TownBattleManager.Instance.TownBattleSceneLoadComplete();
                break;

			case LoadingUIState.kTownPve:
				
				ConnectUI.Instance.Hide();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownBattleBGM").StringNote);
                TopInfoUI.Instance.Hide();
				TownBattleUI.Instance.Show();
				
				TownBattleManager.Instance.TownBattlePveSceneLoadComplete();
				break;

            case LoadingUIState.kPvpArena:

                // The battle start banner is shown only when the arena ready data says the match
                // has started.
                if (PvpArenaManager.Instance._pvpArenaReady.is_start)
                {
                    BattleStartUI.Instance.Show();
                }
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpArenaBGM").StringNote);
                TopInfoUI.Instance.Hide();
				PvpArenaUI.Instance.ChangeState(PvpArenaUI.PvpArenaUIState.kPvpArenaPlay);
                PvpArenaManager.Instance.PvpArenaSceneLoadComplete();               
                break;

            case LoadingUIState.kAdvReplay:
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                // A replay goes to the guild trial replay when guild trial mode is on, and to the
                // quest lobby replay otherwise.
                if ( QuestManager.Instance.IsGuildTrialMode )
                {
                    QuestManager.Instance.GuildTrialReplay();
                }
                else
                {
                    QuestLobbyUI.Instance.AdvReplay();
                }
                break;

            case LoadingUIState.kAdvNextPlay:
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                TownLobbyUI.Instance.OnGotoAdventureLobbyWithNextAreaPlay();
                break;

            case LoadingUIState.kAdvLobby:
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                // The previous-area flag is consumed here, so it affects only one return to the
                // adventure lobby.
                if ( TownInfo.Instance.isChoosePrevButton && TownInfo.Instance != null ) 
                {
                    TownInfo.Instance.isChoosePrevButton = false;
                    TownLobbyUI.Instance.OnGotoAdventureLobbyWithPrevAreaPlay();
                }
                else
                {
                    TownLobbyUI.Instance.OnAdventureLobbyClick();
                }
                break;


            case LoadingUIState.kHeroBG:
                if ( HeroUIManager.Instance != null )
                {
                    HeroUIManager.Instance.SwitchState( HeroUIConst.StateType.kTeam );
                }

                break;

            case LoadingUIState.kAdvReady:
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateAdv);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIAdv);
                
                break;

            case LoadingUIState.kPvpTeamReady:
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStatePvpTeam);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);

                break;

            case LoadingUIState.kPvpTeamLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                PvpTeamUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpTeamLobby);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
                break;

            case LoadingUIState.kPvpResLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                PvpTeamUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpResLobby);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
                break;

            case LoadingUIState.kPvpArenaLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Info();
				TopInfoUI.Instance.ChangeState (TopInfoUI.TopInfoUIState.kPvpArena);
                break;

            case LoadingUIState.kPvpArenaReady:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStatePvpArena);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpArena);
                break;

            case LoadingUIState.kTownBattleReady:
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                // When the town battle hero state exists, the hero UI opens with its stored battle
                // type; otherwise it falls back to switching to the town battle state.
                if (HeroUIStateTownBattle.Instance != null)
                    HeroUIManager.Instance.Show(HeroUIStateTownBattle.Instance.TownBattleType);
                else
                    HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateTownBattle);
				break;

            case LoadingUIState.kSomeoneHeroBG:
                if (SomeoneUI.Instance != null)
                {                    
                    SomeoneUI.Instance.StatusShowHeros();
                }
                break;

            case LoadingUIState.kSomeoneTownBG:
                if (SomeoneUI.Instance != null)
                {
                    SomeoneUI.Instance.StatusRecoveryMemorise();
                }
                break;

            case LoadingUIState.kPlaceHeroTownObject:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.gameObject.SetActive(true);

                // The building uid comes from the info panel's current object; its placement type
                // chooses between the castle panel and the generic object panel.
                int buildingUid = TownObjectInfoUI.Instance._info.uid;
                TownObjectInfo info = TownInfo.Instance.GetTownObjectInfo(TownObjectInfoUI.Instance._info.uid);

                HeroInven.PlacementEnum placeType = HeroInven.Instance.GetTypeFromBuildingUid(buildingUid);

                if ( placeType ==  HeroInven.PlacementEnum.kCastle )
                {
                    TownCastleInfoUI.Instance.Show(info);
                }
                else 
                { 
                    TownObjectInfoUI.Instance.Show(info);
                }

                break;

            case LoadingUIState.kPlaceHeroTownCastle:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.gameObject.SetActive(true);

                // The castle is found by looking up the building uid of the castle placement type;
                // the panel opens only if that lookup returns an object.
                TownObjectInfo castleInfo = TownInfo.Instance.GetTownObjectInfo( HeroInven.Instance.GetBuildingUidFromType( HeroInven.PlacementEnum.kCastle )  );
                if (castleInfo != null)
                {
                    TownCastleInfoUI.Instance.Show(castleInfo);
                }
                break;

            case LoadingUIState.kChallengeRedy:
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateChallenge);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIChallengeTeam);
                break;

			case LoadingUIState.kTrialReady:
			{
				_state = LoadingUIState.kTownLobby;
				
				SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

				HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateMagicTrial);
				TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroMagicTrialTeam);
				break;
			}

			case LoadingUIState.kTrialLobby:
			{
				_state = LoadingUIState.kTownLobby;
				
				SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                TownLobbyUI.Instance.OnTrialButtonClick();
				break;
			}

            case LoadingUIState.kTownLobbyToHero:
            {
                _state = LoadingUIState.kTownLobby;

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                TownLobbyUI.Instance.OnClickHeroManagement();
                break;
            }
            case LoadingUIState.kTutorialTownBattle:
                {
                    ScenarioTutorialManager.Instance.OnLoadSceneTownBattle();
                    break;
                }
            case LoadingUIState.kTutorialQuestBattle:
                {
                    ScenarioTutorialManager.Instance.OnLoadSceneQuestBattle();
                    break;
                }

			case LoadingUIState.kBattleTrial:
            {
                TrialBattleManager.Instance.MagicTrialSceneLoadComplete();
                break;
            }

            case LoadingUIState.kGuildQuest:
            {
                TopInfoUI.Instance.Hide();   
                GuildQuestBattleManager.Instance.LoadQuestComplete();
                break;
            }

            case LoadingUIState.kWorldBoss:
            {
                WorldBossBattleManager.Instance.WorldBossSceneLoadComplete();
                break;
            }

            case LoadingUIState.kGuildQuestLobby:
                {
                    _state = LoadingUIState.kTownLobby;

                    SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                    TopInfoUI.Instance.Show();

                    // The guild quest ready screen opens only when the current quest index is not
                    // -1.
                    if ( GuildQuestBattleInfo.Instance.CurQuestIdx != -1 )
                        HeroUIManager.Instance.Show(HeroUIConst.ContentType.kGuildQuestReady);
                    break;
                }

            case LoadingUIState.kGuildPvp:
                {
                    TopInfoUI.Instance.Hide();
                    GuildPVPBattleManager.Instance.LoadGuildPVPBattleComplete();
                    break;
                }

            case LoadingUIState.kGuildPvpLobby:
                {
                    _state = LoadingUIState.kTownLobby;
                    
                    SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                    TopInfoUI.Instance.Show();
                    GuildUIWithJoin.Instance.OnClickGuildPvpButton();
                    break;
                }

            case LoadingUIState.kGuildTrialLobby:
                {
                    _state = LoadingUIState.kTownLobby;
                    
                    SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                    TopInfoUI.Instance.Show();
                    HeroUIManager.Instance.Show(HeroUIConst.ContentType.kGuildTrail);
                    break;
                }

            case LoadingUIState.kWorldBossLobby:
                {
                    _state = LoadingUIState.kTownLobby;

                    SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                    MagicTrialUI.Instance.WorldBossEnterClick();
                    break;
                }

            case LoadingUIState.kTransriptBossLobby:
                {
                    _state = LoadingUIState.kTownLobby;

                    SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                    // The challenge data is sent before the boss panel is opened, and the top bar
                    // is shown after both.
                    MagicTrialUI.Instance.SendChallengeData();
                    MagicTrialUI.Instance.OnClickTransBossBtn();
                    TopInfoUI.Instance.Show();
                    break;
                }

            case LoadingUIState.kTransriptBoss:
                {
                    TopInfoUI.Instance.Hide();
                    TranscriptBossBattleManager.Instance.LoadSceneComplete();
                    break;
                }
        }

		// For adventure quests the overlay stays up, checking once per frame, until QuestManager
		// reports that quest loading is complete. States that rewrote _state above never wait
		// here.
		if (_state == LoadingUIState.kAdvQuest) {
			while (!QuestManager.Instance.IsLoadQusetComplete) {
				yield return new WaitForEndOfFrame();
			}
		}

        // IsLoading becomes false only after the overlay is hidden, at the end of every WaitStart
        // run.
        Hide();
        _isLoading = false;
    }

	/// <summary>
	/// Deactivates the whole overlay GameObject through NGUITools, which also stops coroutines that
	/// are still running on it, such as the monster slider.
	/// </summary>
	void Hide()
	{
		NGUITools.SetActive (gameObject, false);
	}

	/// <summary>
	/// Loading targets passed to LoadSecene; kNone is the value before any load. Some values are
	/// handled only by the no-load branch in LoadSecene, and some only by WaitStart.
	/// </summary>
	public enum LoadingUIState
        {
            kNone,

            kLobbyBridge,
            kLobby,
            kAdvLobby,

            kAdvQuest,

            kPvpTeam,
            kPvpResourcesTeam,
            kKnight,
            kKnightUI,

            kTestAdvQuest,

            kTownLobby,
            kTownBattle,
            kPvpArena,

            kAdvReplay,
            kAdvNextPlay,
            kHeroBG,
            kAdvReady,
            kPvpTeamReady,
            kPvpTeamLobby,
            kPvpResLobby,
            kPvpArenaLobby,
            kPvpArenaReady,
            kTownBattleReady,

            kSomeoneHeroBG,
            kSomeoneTownBG,
            kPlaceHeroTownObject,
            kPlaceHeroTownCastle,
            kTownLobbyToHero,

            kChallengeLobby,
            kBattleChallenge,
            kChallengeRedy,

            kTutorialTownBattle,
            kTutorialQuestBattle,
			kTownPve,
			
			kTrialLobby,
			kTrialReady,
			kBattleTrial,

            kGuildQuest,
            kGuildQuestLobby,

            kGuildPvp,
            kGuildPvpLobby,

            kWorldBoss, 
            kWorldBossLobby,

            kGuildTrialLobby,

            kTransriptBoss,
            kTransriptBossLobby,

            kGuildNewWar,
            kGuildWarUI,
        }
}
