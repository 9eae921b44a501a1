/*
 * Builds and shows the end-of-battle result window for adventure quests, challenge battles, trials
 * and guild quests. Awake registers the singleton, hides the window, and caches the arrow sprites
 * and the two camera views' starting positions. Start fills the localized static labels. Show
 * branches on AdvQuestUI.Instance.AdvBattleType, and ShowGuildQuestWinResult covers guild quests.
 * Each path switches on the success or fail panel and the right buttons, writes reward amounts and
 * the account gauge from singleton managers, fills hero slots, and starts coroutines that clone
 * reward prefabs into rewardTable. Hide and ClearInstanceList remove those clones, and the click
 * handlers hide everything and load a town scene state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Adventure의 결과 창을 보여주는 UI이다.
public class AdvQuestResultUI : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake and reset to null in OnDestroy, so it is null before this component wakes
	/// and after it is destroyed.
	/// </summary>
	public static AdvQuestResultUI Instance;
	
	/// <summary>
	/// Success-panel amount labels; Show writes them as "#,##0" text, except the challenge gold
	/// label, which is written unformatted.
	/// </summary>
	public UILabel			_label_Success_Gold;
	public UILabel			_label_Success_GetExp;
	/// <summary>
	/// The VIP objects are whole rows that get switched on and off, while the paired labels only
	/// carry the amounts; a row stays hidden when its bonus is zero.
	/// </summary>
	public GameObject		_obj_Success_VipGold;//트리플VIP
	public UILabel			_label_Success_VipGold;//트리플VIP
	public GameObject		_obj_Success_VipExp;//트리플VIP
	public UILabel			_label_Success_VipGetExp;//트리플VIP
	/// <summary>
	/// On success this row is hidden first and then shown only under the conditions in the comment
	/// inside Show.
	/// </summary>
	public GameObject		_obj_Success_EventGold;
	public UILabel			_label_Success_EventGold;
	
	/// <summary>
	/// Fail-panel labels; the failure branch of Show always writes "0" into the gold and exp
	/// labels.
	/// </summary>
	public UILabel			_label_Fail_Gold;
	public UILabel			_label_Fail_GetExp;
	public GameObject		_obj_Fail_VipGold;//트리플VIP
	public UILabel			_label_Fail_VipGold;//트리플VIP
	public GameObject		_obj_Fail_VipExp;//트리플VIP
	public UILabel			_label_Fail_VipGetExp;//트리플VIP
	/// <summary>
	/// On failure this row follows only the adventure gold event check, and its label is set to
	/// "0"; both are null-checked, so either can be left unassigned.
	/// </summary>
	public GameObject		_obj_Fail_EventGold;
	public UILabel			_label_Fail_EventGold;
	
	/// <summary>
	/// One title label shared by every result path; each branch overwrites it, and the challenge
	/// and trial branches set it twice.
	/// </summary>
	public UILabel			_label_ResultTiele;
	public UILabel			_label_HighRankPlayTime;
	public UILabel			_label_PlayTime;

	//퀘스트 진행 중에 확인...
	public UILabel			_label_Success_CurrentArea;//던전이름 출력
	public UILabel			_label_Fail_CurrentArea;//던전이름 출력

	/// <summary>
	/// Receives a copy of AdvQuestUI.ShowTimeLabel's text; every path null-checks it, so the window
	/// works without it.
	/// </summary>
	public UILabel costTime;
	/// <summary>
	/// Not set in the inspector: Awake looks both arrows up by child path. The reward coroutines
	/// show arrowRight only when rewardTable has more than five children.
	/// </summary>
	private UISprite arrowRight;
	private UISprite arrowLeft;

	//전리품의 조각...
	public GameObject _successTitleObj;
	/// <summary>
	/// The title objects and panels below are toggled as success/fail pairs, so only one side is
	/// visible at a time.
	/// </summary>
	public GameObject _FailTitleObj;
	public GameObject _getItemShard;
	public GameObject _Detail_Tip_Panel;

	public GameObject _successPanel;
	public GameObject _failPanel;

	public UILabel			_staticLabel_AdvHighRankTime;
	public UILabel			_staticLabel_AdvPlayTime;
	public UILabel			_staticLabel_AdvResult;
	public UILabel			_staticLabel_BonusReward;
	
	//전리품
	public UILabel			_staticLabel_Exp;
	public UILabel			_staticLabel_Gold;
	
	public UILabel			_staticLabel_Exp2;
	public UILabel			_staticLabel_Gold2;
	
	/// <summary>
	/// Success shows the "_staticButtonLabel_NextArea" text; failure shows
	/// "_staticButtonLabel_PrevArea" text on its own button.
	/// </summary>
	public UILabel			_buttonLabel_Success_NextArea;
	public UILabel			_buttonLabel_Fail_NextArea;
	public UILabel			_staticButtonLabel_Ok;
	public UILabel			_staticButtonLabel_Ok2;
	public UILabel			_staticButtonLabel_Challenge_Ok;
	public UILabel			_staticButtonLabel_Replay;
	public UILabel			_staticButtonLabel_Replay2;
	
	public UILabel			_sideButton1;
	public UILabel			_sideButton2;
	public UILabel			_sideButton3;
	public UILabel			_sideButton4;
	
	/// <summary>
	/// The adventure path clones element 0 of one of these arrays as a template, while the
	/// challenge, trial and guild paths fill the success slots in order and hide the rest.
	/// </summary>
	public AdvQuestResultHeroSlot[] _successHeroSlot;	//성공 시 나오는 Hero Slot
	public AdvQuestResultHeroSlot[] _failHeroSlot;		//실패 시 나오는 Hero Slot
	
	public UIButton			_nextAreaButton;
	
	public AdvQuestTipUI	_result_Tip_UI;

	/// <summary>
	/// Its value is the account's exp divided by the next level's exp, so it runs from 0 toward 1.
	/// </summary>
	public UISlider					_Account_Exp_Gage;				//퀘스트 완료 시, 나타나는 게이지....
	public UILabel						_label_Account_Level;			//퀘스트창 하단의 계정 레벨
	public UILabel						_label_Account_Exp;				//퀘스트창 하단의 게이지상 경험치 수치
	public UISprite					_sp_Account_Icon;					//계정 레벨 아이콘

	/// <summary>
	/// Because the object deactivates itself here, Start runs only after the first activation,
	/// which Show or ShowGuildQuestWinResult performs.
	/// </summary>
	void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);
		// These child paths must exist under this object; if one is missing, FindChild returns
		// null and the GetComponent call throws.
		arrowLeft = transform.FindChild("Panel_Success/AdvReward/ArrowLeft").GetComponent<UISprite>();
		arrowRight = transform.FindChild("Panel_Success/AdvReward/ArrowRight").GetComponent<UISprite>();
		arrowLeft.gameObject.SetActive(false);
		arrowRight.gameObject.SetActive(false);
		// Stars start hidden; ShowGetStars reveals them one by one during an adventure result.
		for(int i =0; i < stars.Length; i++)
			stars[i].gameObject.SetActive(false);

		// Saves the starting local positions of the two camera views so that Show can put view 0
		// (success) or view 1 (fail) back before each display.
		Temppos = new Vector3[2];
		Temppos[0] = camerViews[0].transform.localPosition;
		Temppos[1] = camerViews[1].transform.localPosition;
	}
	
	void OnDestroy()
	{
		Instance = null;
	}

	/// <summary>
	/// Writes the localized text for labels that do not depend on the battle result.
	/// </summary>
	void Start()
	{
		//==========================================================================================
		_staticLabel_AdvHighRankTime.text			= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_AdvHighRankTime");
		_staticLabel_AdvPlayTime.text					= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_AdvPlayTime");
		_staticLabel_BonusReward.text					= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_BonusReward");
		_staticButtonLabel_Ok.text							= InGameMessageTable.GetPropertyFromLanguage("_staticQuitAdv");
		_staticButtonLabel_Ok2.text							= InGameMessageTable.GetPropertyFromLanguage("_staticQuitAdv");
		_staticButtonLabel_Challenge_Ok.text		= InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok");
		_staticButtonLabel_Replay.text					= InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Replay");
		_staticButtonLabel_Replay2.text					= InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Replay");
		_staticLabel_AdvResult.text							= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_AdvResult");
		
		_staticButtonLabel_Replay2.text					= InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Replay");
		
		_sideButton1.text				= InGameMessageTable.GetPropertyFromLanguage("ComeAndGo");
		_sideButton2.text				= InGameMessageTable.GetPropertyFromLanguage("ThisIsMyHome");
		_sideButton3.text				= InGameMessageTable.GetPropertyFromLanguage("Text_Button_Lobby_Shop");
		_sideButton4.text				= InGameMessageTable.GetPropertyFromLanguage("Text_Button_Lobby_Hero");
		
		BattleDefeatTip1.text						= InGameMessageTable.GetPropertyFromLanguage("BattleDefeatTip1");
		BattleDefeatTip2.text						= InGameMessageTable.GetPropertyFromLanguage("BattleDefeatTip2");
		BattleDefeatTip3.text						= InGameMessageTable.GetPropertyFromLanguage("BattleDefeatTip3");
	}

	/// <summary>
	/// Looks up "UI Camera1" only while tempSourceCamera is null and then reuses the cached object.
	/// It points every camera view's UIViewport at that camera. If no such object exists, reading
	/// .camera on null throws.
	/// </summary>
	void SetCameraSource()
	{
		if(tempSourceCamera == null)
		{
			tempSourceCamera = GameObject.Find("UI Camera1");
		}

		for(int i =0 ; i < camerViews.Length; i++)
		{
			camerViews[i].GetComponent<UIViewport>().sourceCamera = tempSourceCamera.camera;
		}
	}

	/// <summary>
	/// Destroys the hero-slot clones that the adventure path of Show creates and empties the list.
	/// Show adds clones without clearing old ones, so this needs to run between showings or the
	/// rows pile up.
	/// </summary>
	public void	ClearInstanceList()
	{
		for (int i = 0; i < instanceList.Count; i++)
		{
			Destroy(instanceList[i]);
		}
		instanceList.Clear();	
	}

	//Hero를 받아서 NGUI를 세팅하여 보여준다.
	public void Show()
	{
		// Runs before any panel is activated, so the camera views already have a source camera
		// when they first render.
		SetCameraSource();
		//==========================================================================================
		if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kAdvQuest)
		{
			CharacterManager.Instance.SetAllStop();
			AdvQuestUI.Instance.HeroSlotEffectHide();
			
			this.gameObject.SetActive(true);
			// Resetting the clip offset scrolls the reward panel back to its start for each new
			// result.
			DragPanel.clipOffset = Vector2.zero;
			//==========================================================================================
			_successTitleObj.SetActive(QuestManager.Instance._bQuestClear);
			_successPanel.SetActive(QuestManager.Instance._bQuestClear);
			
			_FailTitleObj.SetActive(!QuestManager.Instance._bQuestClear);
			_failPanel.SetActive(!QuestManager.Instance._bQuestClear);
			
			// In adventure mode the plain Ok button is shown and the challenge Ok button hidden;
			// the other modes do the reverse.
			UIButton Button_StageResult_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Ok").GetComponent<UIButton>();
			Button_StageResult_Ok.gameObject.SetActive(true);

			UIButton Button_StageResult_Challenge_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Challenge_Ok").GetComponent<UIButton>();
			Button_StageResult_Challenge_Ok.gameObject.SetActive(false);
			//==========================================================================================
			//Set Fail/Success
			if (QuestManager.Instance._bQuestClear)
			{	//=============================================================================
				// After a wipe-out run, neither the next-area button nor the replay button is
				// offered.
				UIButton Button_StageResult_NextArea = transform.FindChild("Panel_Success/Buttons/Button_StageResult_NextArea").GetComponent<UIButton>();
				Button_StageResult_NextArea.gameObject.SetActive(!AdvQuestUI.Instance._bWipeOut);
				
				UIButton Button_StageResult_Replay = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Replay").GetComponent<UIButton>();
				Button_StageResult_Replay.gameObject.SetActive(!AdvQuestUI.Instance._bWipeOut);

				Transform More_Reward_Table = transform.FindChild("Panel_Success/AdvResult/StarLevel").GetComponent<Transform>();
				More_Reward_Table.gameObject.SetActive(true);

				Transform CostTime = transform.FindChild("Panel_Success/AdvResult/CostTime").GetComponent<Transform>();
				CostTime.gameObject.SetActive(true);
				//=============================================================================
				_staticLabel_AdvResult.text							= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_AdvResult");
				//전리품
				_staticLabel_Exp.text							= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Exp");
				_staticLabel_Gold.text							= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Gold");
				//=========================================================================
				
				if(QuestManager.Instance.IsGuildTrialMode == true) 
				{
					_label_Success_CurrentArea.text = QuestManager.Instance.GetQuestName();
				}
				else
				{
					//퀘스트 정보를 바탕으로 이름을 변경한다.
					_label_Success_CurrentArea.text = QuestManager.Instance.GetQuestName();
				}
				//==========================================================================================
				//결과
				_label_ResultTiele.text											= InGameMessageTable.GetPropertyFromLanguage("AdvQuestResultSuccessTitle");
				_buttonLabel_Success_NextArea.text					= InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_NextArea");
				// "#,##0" adds group separators, so 12345 shows as "12,345" in a culture that uses
				// commas.
				_label_Success_Gold.text										= QuestManager.Instance._getGold.ToString("#,##0");
				_label_Success_GetExp.text									= string.Format("{0}", QuestManager.Instance._getExp.ToString("#,##0"));

				// Picks the slot to clone and returns camera view 0 to its Awake position; the
				// failure branch does the same with slot and view 1.
				instanceSprite = _successHeroSlot[0].gameObject;
				camerViews[0].transform.localPosition  = Temppos[0];

				//트리플 VIP보너스-경험치
				if(AdvQuestUI.Instance != null && AdvQuestUI.Instance.VIPGetExp > 0)
				{
					_label_Success_VipGetExp.text		= AdvQuestUI.Instance.VIPGetExp.ToString("#,##0");
					_obj_Success_VipExp.SetActive(true);
				}
				else
				{
					_obj_Success_VipExp.SetActive(false);
				}
				//트리플 VIP보너스-골드
				if(AdvQuestUI.Instance != null && AdvQuestUI.Instance.VIPGetGold > 0)
				{
					_label_Success_VipGold.text		= AdvQuestUI.Instance.VIPGetGold.ToString("#,##0");
					_obj_Success_VipGold.SetActive(true);
				}
				else
				{
					_obj_Success_VipGold.SetActive(false);
				}

				// Hidden first, so the row stays off whenever no clear data arrived.
				_obj_Success_EventGold.SetActive(false);

				// The event gold row is filled and shown only when clear data exists, while the
				// adventure gold event is active.
				if(AdvQuestUI.Instance._advClear != null)
				{
					_label_Success_EventGold.text = string.Format("+{0}", AdvQuestUI.Instance._advClear.event_bonus_gold.ToString("#,##0"));
					_obj_Success_EventGold.SetActive(UserInfo.Instance.IsActiveEvent(EventID.kAdventureGold));
				}

				FightRatioUI.Instance.SetAdventureFightRatio();
			}
			else
			{
				//실패일 때에는 Ket를 보여준다.
				_result_Tip_UI.Show();
				
				//=============================================================================
				UIButton Button_StageResult_NextArea = transform.FindChild("Panel_Fail/Panel_Result/Buttons/Button_StageResult_NextArea").GetComponent<UIButton>();
				Button_StageResult_NextArea.gameObject.SetActive(!AdvQuestUI.Instance._bWipeOut);
				
				UIButton Button_StageResult_Replay = transform.FindChild("Panel_Fail/Panel_Result/Buttons/Button_StageResult_Replay").GetComponent<UIButton>();
				Button_StageResult_Replay.gameObject.SetActive(!AdvQuestUI.Instance._bWipeOut);
				//=============================================================================
				_staticLabel_AdvResult.text							= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_AdvResult");

				_staticLabel_Exp2.text											= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Exp");
				_staticLabel_Gold2.text											= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Gold");
				
				//현재 실패하였을 때 이름을 보여줌
				_label_Fail_CurrentArea.text = QuestManager.Instance.GetQuestName();

				//결과
				_label_ResultTiele.text											= InGameMessageTable.GetPropertyFromLanguage("AdvQuestResultFailTitle");
				_buttonLabel_Fail_NextArea.text							= InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_PrevArea");
				
				_label_Fail_Gold.text												= "0";
				_label_Fail_GetExp.text											= "0";
				
				instanceSprite = _failHeroSlot[0].gameObject;
				camerViews[1].transform.localPosition = Temppos[1];

				// The VIP rows still appear on failure when a bonus value is positive, but they
				// read "0".
				if (AdvQuestUI.Instance.VIPGetExp > 0)
				{
					_label_Fail_VipGetExp.text = "0";
					_obj_Fail_VipExp.SetActive(true);
				}
				else
				{
					_obj_Fail_VipExp.SetActive(false);
				}

				if(AdvQuestUI.Instance.VIPGetGold > 0)
				{
					_label_Fail_VipGold.text = "0";
					_obj_Fail_VipGold.SetActive(true);
				}
				else
				{
					_obj_Fail_VipGold.SetActive(false);
				}

				if(_obj_Fail_EventGold != null)
				{
					// 이벤트 3종 리스트에 던전 골드가 있는지...
					_obj_Fail_EventGold.SetActive(UserInfo.Instance.IsActiveEvent(EventID.kAdventureGold));
				}

				if(_label_Fail_EventGold != null)
				{
					_label_Fail_EventGold.text = "0";
				}
			}
			//==========================================================================================
			//계정 레벨에 따른 게이지 표시
			float charExp = UserInfo.Instance.UserInfoData.accountInfo.exp;
			float nextLvExp = UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp;
			float levelGage = charExp / nextLvExp;

			if(costTime != null)
				costTime.text = AdvQuestUI.ShowTimeLabel.text;
			
			_Account_Exp_Gage.value = levelGage;
			_sp_Account_Icon.spriteName = UserInfo.Instance.getAccountLevelIconName();
			
			_label_Account_Level.text = UserInfo.Instance.UserInfoData.accountInfo.level.ToString();
			// Produces text such as "450 / 1000"; the string is built by concatenation and passed
			// to string.Format as its format.
			_label_Account_Exp.text = string.Format(UserInfo.Instance.UserInfoData.accountInfo.exp.ToString() + " / " + UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp.ToString());
			
			//==========================================================================================
			//Hero Slot는 존에 있는 모든 Hero를 할당함.
			//==========================================================================================
			for(int i = HeroInven.Instance.townHeroList.Count - 1; i >= 0; i--)
			{
				Transform parent = instanceSprite.transform.parent;
				// The clone is created at the template's world position and then reparented, and
				// its local scale is reset to one after the reparenting.
				GameObject slotItem = (GameObject)Object.Instantiate(instanceSprite.gameObject, instanceSprite.transform.position, instanceSprite.transform.rotation);
				slotItem.transform.parent = parent;	
				
				//위치를 변경한다.
				Vector3 modifyVec = new Vector3(slotItem.transform.localPosition.x, slotItem.transform.localPosition.y - (HeroInven.Instance.townHeroList.Count - 1 - i) * 82, slotItem.transform.localPosition.z);
				slotItem.transform.localPosition = modifyVec;
				slotItem.transform.localScale = Vector3.one;
				
				slotItem.SetActive(true);
				// Tracked so that ClearInstanceList can destroy it later; Hide does not remove
				// these clones.
				instanceList.Add(slotItem);
				
				slotItem.GetComponent<AdvQuestResultHeroSlot>().Show(HeroInven.Instance.townHeroList[i]);
			}
			//==========================================================================================
			//튜토리얼 중이면 트리거를 발동하게 한다.
			if(TutorialUI.Instance != null && TutorialUI.Instance.IsTutorial() == true)
			{
				TutorialUI.Instance.Play(TutorialUI.StartUIEnum.kQuestResultPanel, this.gameObject);
			}
			//==========================================================================================
			//Reward Item Table
			StopCoroutine("ShowGetStars");
			StartCoroutine("ShowGetStars");

			StopCoroutine("ShowGetItem");
			StartCoroutine("ShowGetItem");
			//==========================================================================================
			//DragPanel Pos Fix
			rewardTable.transform.parent.localPosition = new Vector3(-110.0f, -104.0f, 0.0f);
			//==========================================================================================

			//최초 네임드 몹 잡는 것이라면 시나리오 보여줌.
			if(QuestManager.Instance != null && !QuestManager.Instance.IsGuildTrialMode && QuestManager.Instance._bQuestClear)
			{
				if(QuestManager.Instance._currentQuestIdx % 10 == 1 || QuestManager.Instance._currentQuestIdx % 10 == 0)
				{
					AdvScenarioUI.Instance.PlayStart(AdvScenarioConditionType.kAdventureClear);
				}
			}
		}
		else if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kBattleChallenge)
		{
			//==========================================================================================
			AdvQuestUI.Instance.HeroSlotEffectHide();
			
			DragPanel.clipOffset = Vector2.zero;

			this.gameObject.SetActive(true);
			_successTitleObj.SetActive(true);
			_successPanel.SetActive(true);

			_FailTitleObj.SetActive(false);
			_failPanel.SetActive(false);

			UIButton ButtonNextArea = transform.FindChild("Panel_Success/Buttons/Button_StageResult_NextArea").GetComponent<UIButton>();
			ButtonNextArea.gameObject.SetActive(false);
			
			UIButton ReplayButton = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Replay").GetComponent<UIButton>();
			ReplayButton.gameObject.SetActive(false);

			UIButton Button_StageResult_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Ok").GetComponent<UIButton>();
			Button_StageResult_Ok.gameObject.SetActive(false);

			UIButton Button_StageResult_Challenge_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Challenge_Ok").GetComponent<UIButton>();
			Button_StageResult_Challenge_Ok.gameObject.SetActive(true);
			
			Transform More_Reward_Obj = transform.FindChild("Panel_Success/AdvResult/StarLevel").GetComponent<Transform>();
			More_Reward_Obj.gameObject.SetActive(false);
			//=============================================================================
			Transform CostTime = transform.FindChild("Panel_Success/AdvResult/CostTime").GetComponent<Transform>();
			CostTime.gameObject.SetActive(true);
			//=============================================================================
			_staticLabel_Exp.text											= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Exp");
			_staticLabel_Gold.text											= InGameMessageTable.GetPropertyFromLanguage("Challenge_Integral_Get");
			//==========================================================================================
			_label_Success_CurrentArea.text							= ChallengeBattleManager.Instance.GetQuestName();
			//==========================================================================================
			_label_ResultTiele.text											= InGameMessageTable.GetPropertyFromLanguage("Challenge_result");
			// The gold amount comes from a getter call and is written without the "#,##0" format,
			// unlike the other modes.
			_label_Success_Gold.text										= ChallengeBattleManager.Instance._getGold.Get().ToString();
			_label_Success_GetExp.text									= string.Format("{0}", ChallengeBattleManager.Instance._getExp.Get().ToString("#,##0"));
			
			AdvQuestResultHeroSlot[] ArrayAdvQuestResultHeroSlot = _successHeroSlot;		//성공 시 나오는 Hero Slot
			// VIP gold is always hidden in challenge mode; the exp row depends on the server's
			// vip_add_exp value.
			_obj_Success_VipGold.SetActive(false);
			
			//트리플 VIP보너스-경험치
			if(_obj_Success_VipExp != null && AdvQuestUI.Instance._ChallengeClear.vip_add_exp > 0)
			{
				_label_Success_VipGetExp.text						= AdvQuestUI.Instance._ChallengeClear.vip_add_exp.ToString("#,##0");
				_obj_Success_VipExp.SetActive(true);
			}
			else
			{
				_obj_Success_VipExp.SetActive(false);
			}
			
			if(ChallengeBattleManager.Instance._bQuestClear)
			{
				_staticLabel_AdvResult.text 	= InGameMessageTable.GetPropertyFromLanguage("Challenge_Success");
				_label_ResultTiele.text 			= InGameMessageTable.GetPropertyFromLanguage("Challenge_Success");
			}
			else
			{
				_staticLabel_AdvResult.text 	= InGameMessageTable.GetPropertyFromLanguage("Challenge_result");
				_label_ResultTiele.text 			= InGameMessageTable.GetPropertyFromLanguage("Challenge_result");
			}
			//==========================================================================================
			//계정 레벨에 따른 게이지 표시
			float charExp = UserInfo.Instance.UserInfoData.accountInfo.exp;
			float nextLvExp = UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp;
			float levelGage = charExp / nextLvExp;
			
			if(costTime != null)
				costTime.text = AdvQuestUI.ShowTimeLabel.text;
			
			_Account_Exp_Gage.value = levelGage;
			_sp_Account_Icon.spriteName = UserInfo.Instance.getAccountLevelIconName();
			
			_label_Account_Level.text = UserInfo.Instance.UserInfoData.accountInfo.level.ToString();
			_label_Account_Exp.text = string.Format(UserInfo.Instance.UserInfoData.accountInfo.exp.ToString() + " / " + UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp.ToString());
			//==========================================================================================
			for(int i=0; i<ArrayAdvQuestResultHeroSlot.Length; i++)
			{
				if(i < PlayerManager.Instance.GetHeroCount())
				{
					ArrayAdvQuestResultHeroSlot[i].Show(PlayerManager.Instance.GetHeorWithIdx(i)._heroInfo);
				}
				else
				{
					ArrayAdvQuestResultHeroSlot[i].Hide();
				}
			}
			
			StopCoroutine("ShowChallengeGetItem");
			StartCoroutine("ShowChallengeGetItem");
			//==========================================================================================
			//DragPanel Pos Fix
			rewardTable.transform.parent.localPosition = new Vector3(-110.0f, -104.0f, 0.0f);
			//==========================================================================================
		}
        else if (AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kBatttleTrial)
        {
            //==========================================================================================
            AdvQuestUI.Instance.HeroSlotEffectHide();

            DragPanel.clipOffset = Vector2.zero;

            this.gameObject.SetActive(true);
            _successTitleObj.SetActive(true);
            _successPanel.SetActive(true);

            _FailTitleObj.SetActive(false);
            _failPanel.SetActive(false);

            UIButton ButtonNextArea = transform.FindChild("Panel_Success/Buttons/Button_StageResult_NextArea").GetComponent<UIButton>();
            ButtonNextArea.gameObject.SetActive(false);

            UIButton ReplayButton = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Replay").GetComponent<UIButton>();
            ReplayButton.gameObject.SetActive(false);

            UIButton Button_StageResult_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Ok").GetComponent<UIButton>();
            Button_StageResult_Ok.gameObject.SetActive(false);

            UIButton Button_StageResult_Challenge_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Challenge_Ok").GetComponent<UIButton>();
            Button_StageResult_Challenge_Ok.gameObject.SetActive(true);

            Transform More_Reward_Obj = transform.FindChild("Panel_Success/AdvResult/StarLevel").GetComponent<Transform>();
            More_Reward_Obj.gameObject.SetActive(false);
            //=============================================================================
            Transform CostTime = transform.FindChild("Panel_Success/AdvResult/CostTime").GetComponent<Transform>();
            CostTime.gameObject.SetActive(true);
            //=============================================================================
            _staticLabel_Exp.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Exp");
            _staticLabel_Gold.text = InGameMessageTable.GetPropertyFromLanguage("Challenge_Integral_Get");
            //==========================================================================================
            _label_Success_CurrentArea.text = TrialBattleManager.Instance.GetQuestName();
            //==========================================================================================
            _label_ResultTiele.text = InGameMessageTable.GetPropertyFromLanguage("Trial_TrialResultTitle");
            int _GetGold = 0;


            // getItemIDList and getItemCountList are parallel lists, so the count for item 3001
            // sits at that ID's index; without that ID, the drop part stays 0.
            if (AdvQuestClear.Instance.getItemIDList.Contains(3001))
            {
                int iIndex = AdvQuestClear.Instance.getItemIDList.IndexOf(3001);
                _GetGold = AdvQuestClear.Instance.getItemCountList[iIndex];
            }

            // The shown total is that drop count plus the manager's gold. For example, a drop
            // of 500 plus 1,234 shows "1,734".
            _GetGold += TrialBattleManager.Instance._getGold;

            _label_Success_Gold.text = _GetGold.ToString("#,##0");
            _label_Success_GetExp.text = string.Format("{0}", TrialBattleManager.Instance._getExp.Get().ToString("#,##0"));

            AdvQuestResultHeroSlot[] ArrayAdvQuestResultHeroSlot = _successHeroSlot;		//성공 시 나오는 Hero Slot
            _obj_Success_VipGold.SetActive(false);
            // Trial results never show VIP rows.
            _obj_Success_VipExp.SetActive(false);

            if (TrialBattleManager.Instance._bQuestClear)
            {
                _staticLabel_AdvResult.text = InGameMessageTable.GetPropertyFromLanguage("Trial_TrialResult");
                _label_ResultTiele.text = InGameMessageTable.GetPropertyFromLanguage("Trial_TrialResultTitle");
            }
            else
            {
                _staticLabel_AdvResult.text = InGameMessageTable.GetPropertyFromLanguage("Trial_TrialResult");
                _label_ResultTiele.text = InGameMessageTable.GetPropertyFromLanguage("Trial_TrialResultTitle");
            }
            //==========================================================================================
            //계정 레벨에 따른 게이지 표시
            float charExp = UserInfo.Instance.UserInfoData.accountInfo.exp;
            float nextLvExp = UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp;
            float levelGage = charExp / nextLvExp;

            _Account_Exp_Gage.value = levelGage;
            _sp_Account_Icon.spriteName = UserInfo.Instance.getAccountLevelIconName();

            if (costTime != null)
                costTime.text = AdvQuestUI.ShowTimeLabel.text;

            _label_Account_Level.text = UserInfo.Instance.UserInfoData.accountInfo.level.ToString();
            _label_Account_Exp.text = string.Format(UserInfo.Instance.UserInfoData.accountInfo.exp.ToString() + " / " + UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp.ToString());
            //==========================================================================================
            for (int i = 0; i < ArrayAdvQuestResultHeroSlot.Length; i++)
            {
                if (i < PlayerManager.Instance.GetHeroCount())
                {
                    ArrayAdvQuestResultHeroSlot[i].Show(PlayerManager.Instance.GetHeorWithIdx(i)._heroInfo);
                }
                else
                {
                    ArrayAdvQuestResultHeroSlot[i].Hide();
                }
            }

            // Trials reuse the adventure reward coroutine; its shard step adds nothing here,
            // because the shard count is read only for kAdvQuest.
            StopCoroutine("ShowGetItem");
            StartCoroutine("ShowGetItem");

            //==========================================================================================
            //DragPanel Pos Fix
            if (DragPanel.gameObject && DragPanel.gameObject.activeSelf)
            {
                DragPanel.transform.localPosition = new Vector3(-109.3f, -104.0f, 0.0f);
            }
            //==========================================================================================
        }
    }
	/// <summary>
	/// Acts only when the battle type is kGuildQuest and otherwise returns without showing
	/// anything.
	/// </summary>
	public void ShowGuildQuestWinResult()
	{
		SetCameraSource();
		if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kGuildQuest)
		{
			//==========================================================================================
			AdvQuestUI.Instance.HeroSlotEffectHide();
			
			DragPanel.clipOffset = Vector2.zero;
			
			this.gameObject.SetActive(true);
			_successTitleObj.SetActive(true);
			_successPanel.SetActive(true);
			
			_FailTitleObj.SetActive(false);
			_failPanel.SetActive(false);

			UIButton ButtonNextArea = transform.FindChild("Panel_Success/Buttons/Button_StageResult_NextArea").GetComponent<UIButton>();
			ButtonNextArea.gameObject.SetActive(false);
			
			UIButton ReplayButton = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Replay").GetComponent<UIButton>();
			ReplayButton.gameObject.SetActive(false);
			
			UIButton Button_StageResult_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Ok").GetComponent<UIButton>();
			Button_StageResult_Ok.gameObject.SetActive(false);

			UIButton Button_StageResult_Challenge_Ok = transform.FindChild("Panel_Success/Buttons/Button_StageResult_Challenge_Ok").GetComponent<UIButton>();
			Button_StageResult_Challenge_Ok.gameObject.SetActive(true);

			Transform More_Reward_Obj = transform.FindChild("Panel_Success/AdvResult/StarLevel").GetComponent<Transform>();
			More_Reward_Obj.gameObject.SetActive(false);
			//=============================================================================
			Transform CostTime = transform.FindChild("Panel_Success/AdvResult/CostTime").GetComponent<Transform>();
			CostTime.gameObject.SetActive(true);
			//=============================================================================
			_staticLabel_Exp.text											= InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Exp");
			_staticLabel_Gold.text											= InGameMessageTable.GetPropertyFromLanguage("Challenge_Integral_Get");
			//==========================================================================================
			_label_Success_CurrentArea.text							= TranScriptTable.GetPropertyFromBossID(GuildQuestBattleInfo.Instance.GetCurBossInfo.BossID).Name;
			//==========================================================================================
			_label_ResultTiele.text											= InGameMessageTable.GetPropertyFromLanguage("Challenge_Success");
			
			int tempGold = GuildQuestBattleManager.Instance.GetGold();

			_label_Success_Gold.text											= tempGold.ToString("#,##0");
			_label_Success_GetExp.text										= string.Format("{0}", GuildQuestBattleManager.Instance.GetExp().ToString("#,##0"));
			
			AdvQuestResultHeroSlot[] ArrayAdvQuestResultHeroSlot = _successHeroSlot;		//성공 시 나오는 Hero Slot
			_obj_Success_VipGold.SetActive(false);
			_obj_Success_VipExp.SetActive(false);
			//트리플 VIP보너스-경험치
			int iGuildMemberBonusExp = 0;

			// For any VIP grade above zero, each bonus is base * rate / 10000. Exp 2000 with
			// AddAdventureExpRate 500 gives 2000 * 0.05 = 100. The cast to int drops fractions.
			if(UserInfo.Instance.GetVipGrade() > 0 )
			{
				VipTableData vipData = UserInfo.Instance.GetVipTableData();
				iGuildMemberBonusExp = (int)(GuildQuestBattleManager.Instance.GetExp() * (vipData.AddAdventureExpRate / 10000.0f));
				
				_label_Success_VipGetExp.text		= iGuildMemberBonusExp.ToString("#,##0");
				// The exp bonus is added to AdvQuestUI's running VIPGetExp, so calling this again
				// adds it again. The gold bonus is only displayed.
				AdvQuestUI.Instance.VIPGetExp		+= iGuildMemberBonusExp;
				_obj_Success_VipExp.SetActive(true);
				
				//트리플 VIP보너스-골드
				int iVIPBonusGold = (int)(tempGold * (vipData.AddAdventureGoldRate / 10000.0f));
				
				_label_Success_VipGold.text			= iVIPBonusGold.ToString("#,##0");
				_obj_Success_VipGold.SetActive(true);
			}
			
			// Heroes are leveled with the base exp plus the VIP bonus, which stays 0 without a VIP
			// grade.
			PlayerManager.Instance.UpdateHeroLevel(GuildQuestBattleManager.Instance.GetExp() + iGuildMemberBonusExp);
			//==========================================================================================
			//계정 레벨에 따른 게이지 표시
			float charExp = UserInfo.Instance.UserInfoData.accountInfo.exp;
			float nextLvExp = UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp;
			float levelGage = charExp / nextLvExp;
			
			_Account_Exp_Gage.value = levelGage;
			_sp_Account_Icon.spriteName = UserInfo.Instance.getAccountLevelIconName();
			
			if(costTime != null)
				costTime.text = AdvQuestUI.ShowTimeLabel.text;
			
			_label_Account_Level.text = UserInfo.Instance.UserInfoData.accountInfo.level.ToString();
			_label_Account_Exp.text = string.Format(UserInfo.Instance.UserInfoData.accountInfo.exp.ToString() + " / " + UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp.ToString());
			//==========================================================================================
			for(int i=0; i<ArrayAdvQuestResultHeroSlot.Length; i++)
			{
				if(i < PlayerManager.Instance.GetHeroCount())
				{
					ArrayAdvQuestResultHeroSlot[i].Show(PlayerManager.Instance.GetHeorWithIdx(i)._heroInfo);
				}
				else
				{
					ArrayAdvQuestResultHeroSlot[i].Hide();
				}
			}
			//==========================================================================================
			if(GuildQuestBattleInfo.Instance.Guild_Quest_Info.AttackCount < 3)
			{
				GuildQuestBattleInfo.Instance.Guild_Quest_Info.AttackCount++;
				StopCoroutine("ShowGuildQuestRewardItem");
				StartCoroutine("ShowGuildQuestRewardItem");
			}
			else
			{
				GuildQuestBattleInfo.Instance.Guild_Quest_Info.AssistCount++;
			}
			//==========================================================================================
			//DragPanel Pos Fix
			if(DragPanel.gameObject && DragPanel.gameObject.activeSelf)
			{
				DragPanel.transform.localPosition = new Vector3(-109.3f, -104.0f, 0.0f);
			}
			//==========================================================================================
		}
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, so destroyed reward children still count in
	/// rewardTable until then. Only the success hero slots are hidden here; adventure clones need
	/// ClearInstanceList.
	/// </summary>
	public void Hide()
	{
		if (rewardTable != null)
		{
			rewardTable.sorting = UITable.Sorting.Alphabetic;
			foreach (Transform _sprite in rewardTable.transform)
			{
				Destroy(_sprite.gameObject);
			}
		}
		
		for(int i = 0; i< _successHeroSlot.Length; i++)
		{
			if(_successHeroSlot[i] != null)
			{
				_successHeroSlot[i].Hide();
			}
		}
		// Stars go hidden again, as in Awake, so a result without a battle's clear shows none.
		for(int i =0; i < stars.Length; i++)
			stars[i].gameObject.SetActive(false);
		
		this.gameObject.SetActive(false);
	}

	void ImmediateUpdate()
	{
	}
	//==========================================================================================
	//길드 던전 보상 관련 함수
	IEnumerator ShowGuildQuestRewardItem()
	{
		TranScriptTableData tabledata = TranScriptTable.GetPropertyFromBossID(GuildQuestBattleInfo.Instance.GetCurBossInfo.BossID);

		if (tabledata != null && rewardDemo != null)
		{
			for (int i = 0; i < tabledata.RewardItems.Length; i++)
			{
				if (tabledata.RewardItems[i] <= 0 || tabledata.RewardNums[i] <= 0) continue;
				if (rewardDemo != null)
				{
					GameObject reward = (GameObject)Instantiate(rewardDemo);
					reward.name = string.Format("reward_{0}", i);
					reward.transform.parent = rewardTable.transform;
					reward.transform.localPosition = Vector3.zero;
					reward.transform.localScale = Vector3.one;
					AdvQuestResultGetItem rewardDetail = reward.GetComponent<AdvQuestResultGetItem>();
					if (rewardDetail != null)
						rewardDetail.Show("item", tabledata.RewardItems[i], tabledata.RewardNums[i]);
				}
			}
		}
		
		// Waits one frame so that the new children are under the table before it is told to
		// reposition, then shows the right arrow only for more than five entries.
		yield return 1;
		rewardTable.repositionNow = true;
		if (rewardTable.transform.childCount > 5)
		{
			arrowRight.gameObject.SetActive(true);
		}
		else
			arrowRight.gameObject.SetActive(false);
	}
	//==========================================================================================
	//채널 던전 보상 관련 함수
	IEnumerator ShowChallengeGetItem()
	{
		S2C_ChallengeClear challengeClear = AdvQuestUI.Instance._ChallengeClear;
		//Table
		int integra = ChallengeBattleManager.Instance.CurChallengeIntegral;
		IntegralRewardTableData tabledata = Table<IntegralRewardTableData>.TableList.Find(data => 
			                                                                                  data.QuestID == challengeClear.challengeID &&
			                                                                                  integra >= data.IntegralMin &&
			                                                                                  integra <= data.IntegralMax);
		
		if (tabledata != null && rewardDemo != null)
		{
			for (int i = 0; i < tabledata.RewardItems.Length; i++)
			{
				if (tabledata.RewardItems[i] <= 0 || tabledata.RewardNums[i] <= 0) continue;
				if (rewardDemo != null)
				{
					GameObject reward = (GameObject)Instantiate(rewardDemo);
					reward.name = string.Format("reward_{0}", i);
					reward.transform.parent = rewardTable.transform;
					reward.transform.localPosition = Vector3.zero;
					reward.transform.localScale = Vector3.one;
					AdvQuestResultGetItem rewardDetail = reward.GetComponent<AdvQuestResultGetItem>();
					if (rewardDetail != null)
						rewardDetail.Show("item", tabledata.RewardItems[i], tabledata.RewardNums[i]);
				}
			}
		}
		
		yield return 1;
		rewardTable.repositionNow = true;
		if (rewardTable.transform.childCount > 5)
		{
			arrowRight.gameObject.SetActive(true);
		}
		else
			arrowRight.gameObject.SetActive(false);
	}	

	//==========================================================================================
	IEnumerator ShowGetItem()
	{
		int getItemCount = AdvQuestClear.Instance._getItemCount;
		//======================================
		for (int i = 0; i < getItemCount; i++)
		{
			if (rewardDemo != null)
			{
				GameObject reward = (GameObject)Instantiate(rewardDemo);
				reward.name = string.Format("reward_{0}", i);
				reward.transform.parent = rewardTable.transform;
				reward.transform.localPosition = Vector3.zero;
				reward.transform.localScale = Vector3.one;
				AdvQuestResultGetItem rewardDetail = reward.GetComponent<AdvQuestResultGetItem>();

				if (rewardDetail != null)
					rewardDetail.Show(AdvQuestClear.Instance.getItemTypeList[i], AdvQuestClear.Instance.getItemIDList[i], AdvQuestClear.Instance.getItemCountList[i]);
			}
		}
		//=======================================================
		int TempShardDropCount = 0;
		
		if (AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kAdvQuest)
		{
			if (QuestManager.Instance.IsGuildTrialMode == false)
			{
				// The shard count comes from the wipe-out record after a wipe-out and from the
				// stage start data otherwise; guild trials and other modes leave it at 0.
				if(AdvQuestUI.Instance._bWipeOut == true)
				{
					TempShardDropCount = AdvWipeOut.Instance.wipeOutRec.shardDropCount;
				}
				else
				{
					TempShardDropCount = QuestStagePanel.Instance.advStart.shardDropCount;
				}
			}
		}
		//=======================================================
		else if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kBattleChallenge)
		{
		}
		else if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kBatttleTrial)
		{
		}
		//=======================================================
		if (TempShardDropCount > 0 &&
		    (AdvQuestUI.Instance._bWipeOut || AdvQuestUI.Instance._advClear != null && AdvQuestUI.Instance._advClear.advClearResult == 0) &&
		    shardDemo != null)
		{
			GameObject shard = (GameObject)Instantiate(shardDemo);
			shard.name = "shard";
			shard.transform.parent = rewardTable.transform;
			// Puts the shard 84 units to the right of the last regular reward, found by its
			// reward_ name, or first when no regular reward dropped.
			shard.transform.localPosition = new Vector3(getItemCount > 0 ? rewardTable.transform.FindChild("reward_" + (getItemCount - 1)).localPosition.x + 84 : 0, 0, 0);
			shard.transform.localScale = Vector3.one;
			
			{
				AdvQuestResultGetItem shardDetail = shard.GetComponent<AdvQuestResultGetItem>();
				if (shardDetail != null)
				{
					// Shard details are filled only for adventure quests; in other modes the entry
					// keeps its prefab contents.
					if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kAdvQuest)
					{
						shardDetail.SetShardData(QuestStagePanel.Instance.GetStageIdx(), TempShardDropCount);
					}
					else if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kBattleChallenge)
					{
					}
				}
			}
		}
		//=======================================================
		//Item Drop
		yield return 1;
		rewardTable.repositionNow = true;
		if (rewardTable.transform.childCount > 5)
		{
			arrowRight.gameObject.SetActive(true);
		}
		else
			arrowRight.gameObject.SetActive(false);
	}
	//==========================================================================================
	public void OnClickShotCutLobby()
	{
		if(AdvQuestUI.Instance._tempAuto)
		{
			QuestManager.Instance.IsAuto = AdvQuestUI.Instance._tempAuto;
		}
		UserInfo.Instance.SendUserInfo(false);
		AdvQuestUI.Instance.ShowAllHide();

		QuestLobbyUI.Instance.Hide();

		TownInfo.Instance.LoadTownLobby();
	}

	/// <summary>
	/// Starts the lobby load first and then presses the lobby's shop button.
	/// </summary>
	public void OnClickShotCutShop()
	{
		OnClickShotCutLobby();
		TownLobbyUI.Instance.OnClickShopButton();
	}

	/// <summary>
	/// Opens hero management on the lobby UI before hiding the quest UI and loading the town with
	/// the hero manager.
	/// </summary>
	public void OnClickShotCutHero()
	{
		TownLobbyUI.Instance.OnClickHeroManagement();
		if(AdvQuestUI.Instance._tempAuto)
		{
			QuestManager.Instance.IsAuto = AdvQuestUI.Instance._tempAuto;
		}
		AdvQuestUI.Instance.ShowAllHide();
		
		UserInfo.Instance.SendUserInfo(false);
		TownInfo.Instance.LoadTownWithHeroManager();
	}

	// The result's own buttons: after a loss the next-area button reads "Previous area".
	public void OnClickNextArea()
	{
		AdvQuestUI.Instance.ShowAllHide();
		if(QuestManager.Instance._bQuestClear)
		{
			LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kAdvNextPlay);
		}
		else
		{
			TownInfo.Instance.isChoosePrevButton = true;
			LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kAdvLobby);
		}
	}

	/// <summary>
	/// Hides the quest UI and reloads the town scene in replay state.
	/// </summary>
	public void OnClickReplay()
	{
		AdvQuestUI.Instance.ShowAllHide();
		LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kAdvReplay);
	}

	public void OnClickOk()
	{
		AdvQuestUI.Instance.ShowAllHide();
		// A guild trial's result leads back to the trial.
		if(QuestManager.Instance.IsGuildTrialMode)
		{
			LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kGuildTrialLobby);
		}
		else
		{
			LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kAdvLobby);
		}
	}

	/// <summary>
	/// Guild quests return to the guild quest lobby; every other battle type goes to the trial
	/// lobby state.
	/// </summary>
	public void OnClickChallengeOk()
	{
		AdvQuestUI.Instance.ShowAllHide();
		if(AdvQuestUI.Instance.AdvBattleType == BattleTypeEnum.kGuildQuest)
		{
			LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kGuildQuestLobby);
		}
		else
		{
			LoadingUI.Instance.LoadSecene(LoadingUI.kTOWN_MAIN, LoadingUI.LoadingUIState.kTrialLobby);
		}
	}

	//==========================================================================================
	public UIPanel DragPanel;
	
	/// <summary>
	/// At least two entries are required, because Awake and Show read indices 0 and 1.
	/// </summary>
	public GameObject[] camerViews;
	//==========================================================================================
	public List<GameObject> instanceList = new List<GameObject>();
	//==========================================================================================
	public UILabel BattleDefeatTip1;
	public UILabel BattleDefeatTip2;
	public UILabel BattleDefeatTip3;
	//==========================================================================================
	private Vector3[] Temppos;
	
	/// <summary>
	/// Public, so a camera object assigned here skips the lookup by name in SetCameraSource.
	/// </summary>
	public GameObject tempSourceCamera;

	/// <summary>
	/// rewardDemo and shardDemo are templates cloned into rewardTable; Hide destroys every child of
	/// that table.
	/// </summary>
	public GameObject rewardDemo;
	public GameObject shardDemo;
	public UITable rewardTable;
	//==========================================================================================
	public GameObject instanceSprite;
	//==========================================================================================
	public UISprite[] stars;
	/// <summary>
	/// Hides stars from starRating up to index 2, then reveals stars 0 to starRating - 1 one second
	/// apart. A rating of 2 hides star 2, shows star 0 at once and star 1 a second later. Without
	/// clear data nothing changes.
	/// </summary>
	IEnumerator ShowGetStars()
	{
		if(AdvQuestUI.Instance._advClear != null)
		{
			for(int i = AdvQuestUI.Instance._advClear.starRating; i < 3; i++)
			{
				stars[i].gameObject.SetActive(false);
			}
			
			for(int i = 0; i < AdvQuestUI.Instance._advClear.starRating; i++)
			{	
				stars[i].gameObject.SetActive(true);
				yield return new WaitForSeconds(1f);
			}
		}
	}
}
