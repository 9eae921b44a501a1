/*
 * Runs the hero enhancement screen. Slot 0 of _heroCardObjs holds the hero being enhanced, and the
 * later slots take material heroes, placed either by click or by the one-key fill. Each change to
 * the materials goes through RefreshUpInfo, which totals their experience, works out the gold and
 * gem cost, and uses CalculateLevelPlus and RefreshExpInfo to show how many levels would be
 * gained. A separate path, SetupStageNew then OnClickEnchantBtn, checks gold and material items
 * against the upgrade table row and hands the request to _state, whose stored result later drives
 * the tween handlers. The screen can also send a reset request for the active hero and toggle a
 * panel that lists where the needed material item can be found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class HeroUIUP : MonoBehaviour
{
	/// <summary>
	/// Request payload sent as BSON under PacketType.Hero_Reset; uidBase carries the active hero's
	/// uid.
	/// </summary>
	public class C2S_Hero_Resert
	{
		public int uidBase;
	}
	
	/// <summary>
	/// Reply payload for the reset request; Recv_S2C_Hero_Resert treats a result of 0 as success
	/// and any other value as failure.
	/// </summary>
	public class S2C_Hero_Resert
	{
		public int result;
	}

	/// <summary>
	/// Size of the title-slot and model arrays, so only members 0 and 1 are valid indexes.
	/// </summary>
	const int MaxHeroSlot = 2;

	/// <summary>
	/// The single live instance, set in Awake; OnOneKeyHeroUP reads the full-rate flag through it.
	/// </summary>
	public static HeroUIUP Instance;

	public UILabel[] _staticLabels;
	
	/// <summary>
	/// Owns stage switching (0 back, 1 begin, 3 success), the enchant send, and the last packet
	/// result that OnTweenFinishedHandler2 reads.
	/// </summary>
	public HeroUIStateUP _state;	
	/// <summary>
	/// Gold price of the current materials, rebuilt by RefreshUpInfo and compared with the player's
	/// gold in OnClickHeroUPBegin.
	/// </summary>
	public int _priceNum;
	
	int _stageNum;
	/// <summary>
	/// Number of enchant levels the pending operation would add. SetupStageNew, CalculateLevelPlus
	/// and GetCurHeroEnchantLevel write it and RefreshExpInfo reads it, so whichever ran last
	/// decides what the labels show.
	/// </summary>
	private int i_LevelPlus;
	public UILabel _successRate;
	public UILabel _price;
	public UILabel ConsumeGemLabel;
	public UILabel GemConfirmBtnLabel;
	public UILabel ConfirmBtnLabel;
	
	/// <summary>
	/// Index 0 is the hero being enhanced; every loop over materials starts at index 1.
	/// </summary>
	public HeroUISlotHero[] _heroCardObjs;	
	
	/// <summary>
	/// Last card marked as selected; OnClickHeroUPBegin requires its hero uid to differ from the
	/// active hero's.
	/// </summary>
	private HeroUISlotHero _materialCard;

	public UIButton _buttonHeroUP;
	public UIButton _buttonHeroUP2;
	public UISprite _successExpSprite;

	public UILabel  _successRate2;
	public UILabel _price2;		
	public UISprite _successExpSprite2;

	public GameObject _heroSlotTitlePrefab;

	public GameObject[] _heroSlotTitlePositions;
	private HeroBG_Slot[] _heroSlotTitles;


	public UILabel SecondConsumeGemLabel;
	public UILabel SecondGemConfirmBtnLabel;
	public UILabel SecondConfirmBtnLabel;

	public UILabel _enchantPointGet;
	public UILabel[] _statusBefore;
	public UILabel[] _statusCurrent;
	public UILabel[] _statusGap;


	private Dictionary<int, HeroUISlotHero> materialCardsmap = new Dictionary<int, HeroUISlotHero>();

	/// <summary>
	/// Model objects per slot; OnTweenFinishedHandler2 destroys entry 1 and clears it.
	/// </summary>
	private GameObject[] _heroObjModels = new GameObject[MaxHeroSlot];
	/// <summary>
	/// The active hero's enchant level, captured by SetupStageNew before the preview adds a level.
	/// </summary>
	private int _beforeEnchant = 0;

	private UITweener _eventDelegate = null;	
	
	public UISprite _spriteEventEnchantUp;
	public UILabel _lblEventEnchantUp;

	public UILabel Label_auto;	
	public UILabel LabelGoldCount;
	public UILabel LabelEnchantMaterialCount;
	public UILabel LabelEnchantTitle;
	public UILabel LabelCheckBut;

	public UISprite SpriteMaterial;

	private float _eventEnchantUpRate;

	public bool IsFullSuccessRate
	{
		get
		{
			return b_isFullSuccessRate;
		}
	}

	/// <summary>
	/// Set by CalculateLevelPlus, and by RefreshExpInfo at max level. While it is true, the one-key
	/// fill stops and asks for confirmation before adding more.
	/// </summary>
	private bool b_isFullSuccessRate = false;
	
	/// <summary>
	/// Gems needed for the enchant alone: the target's NeedJewel, counted once per placed material.
	/// </summary>
	private int m_EnchantUseGemCount = 0;
	/// <summary>
	/// Enchant gems plus the gems that replace missing gold; SwitchStageOnItemUp checks against
	/// this total.
	/// </summary>
	private int m_AllUseGemCount = 0;
	private bool b_IsUseGem = false;
	/// <summary>
	/// Set in SetupStageNew and checked in OnClickEnchantBtn, gold before materials.
	/// </summary>
	private bool b_IsLackGold = false;
	private bool b_IsLackMaterial = false;

	//合并&强化
	public GameObject compoundItemUp;//材料合成路径确认界面
	public UIViewport checkCamerSource;//3d道具画面
	public UILabel checkTitleLabel;//*的获得途径文字显示
	public PictureBoolUISlotCompond[] SlotsCompondUp;//道具获得内容信息
	private ItemTableData itemdata = null;
	/// <summary>
	/// True while the one-key fill runs after the player has confirmed the overflow prompt, so the
	/// prompt is not shown again.
	/// </summary>
	private bool b_IsContinueUp = false;
	private ExpUpGradeTableData expUpGradeTableUp;
	private string expUpGradeTableUpText;
	/// <summary>
	/// Reset preview lists; a count and an item at the same index belong together.
	/// </summary>
	private List<int> arrayCountItemList = new List<int>();
	private List<ItemTableData> arrayItemList = new List<ItemTableData>();
	private float resertRate = 0;
	/// <summary>
	/// Toggle for the material-source panel; CheckUpItems acts on the current value and then flips
	/// it.
	/// </summary>
	public bool checkState = false;

	/// <summary>
	/// Keeps a single instance: a later copy destroys its own GameObject and leaves Instance
	/// pointing at the first.
	/// </summary>
	void Awake()
	{
		if (Instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
		}
	}

	// Use this for initialization
	void Start()
	{
		// Labels are filled before the first refresh. Start also registers the reset reply
		// handler, which must be in place before StartResertHero sends.
		Localization();
		_spriteEventEnchantUp.gameObject.SetActive(false);
		SetLabel_AutoMessage();
		PacketManager.Instance.AddPacket(PacketType.Hero_Reset, new EventHandler(Recv_S2C_Hero_Resert));
		LabelCheckBut.text = InGameMessageTable.GetPropertyFromLanguage("Hero_Up_GainDes");
	}

	public void SetLabel_AutoMessage()
	{
		Label_auto.text = InGameMessageTable.GetPropertyFromLanguage("HeroIntensifyTip");
	}

	/// <summary>
	/// Gives each static label the key at the same index, so the order of _staticLabels in the
	/// scene must match this list; a null label is logged and skipped.
	/// </summary>
	void Localization()
	{
		string[] stringIDKeyList = new string[] { "Text_HeroUI_UP4_Success",				//0 확률도달
																					"IntensityType",						//1 향상 방식
																					"EnchantTip",								//2 강화 팁
																					"WantBack",						            //3
																					"Enchant",									//4
																					"Text_HeroUI_UP4_BackTitleBeforeUP",		//5 강화 실패 타이틀
																					"Text_HeroUI_UP4_BackTitleAfterUP",			//6 강화 성공 타이틀
			                                                                        "Attack", 
			                                                                        "Defense",
			                                                                        "Enchant",
			                                                                        "HP",
			                                                                        "Attack",
			                                                                        "Defense",
			                                                                        "Enchant",
			                                                                        "HP",
			                                                                        "Text_PetUI_UP2_Price",
			                                                                        "StrengthenReset"};
		
		for (int i = 0; i < _staticLabels.Length; ++i)
		{
			if (_staticLabels[i] != null && stringIDKeyList[i] != null)
			{
				_staticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(stringIDKeyList[i]);
			}
			else
			{
				Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
			}
		}
		
		// The gem confirm buttons copy the text of the plain confirm buttons, so this step must
		// run after the loop above.
		if (SecondGemConfirmBtnLabel != null)
			SecondGemConfirmBtnLabel.text = SecondConfirmBtnLabel.text;
		if (GemConfirmBtnLabel != null)
			GemConfirmBtnLabel.text = ConfirmBtnLabel.text;
	}
	
	/// <summary>
	/// Builds a one-level preview. It reads the upgrade row for the current level, flags gold and
	/// material shortages, and fills the before and after status labels with the hero's stats at
	/// the current level and one level higher.
	/// </summary>
	public void SetupStageNew()
	{
		_beforeEnchant = HeroInven.Instance.ActiveHero.enchant;
		i_LevelPlus = 1;

		ExpUpGradeTableData expTableData = ExpUpGradeTable.GetPropertyFromLevel(_beforeEnchant);
		if (expTableData != null)
		{
			itemdata = ItemTable.GetProperty(expTableData.NeedItemID);
			int curItemCount = ItemInven.Instance.GetItemCountByTableID(expTableData.NeedItemID);
			if (itemdata != null)
			{
				this.LabelEnchantTitle.text = itemdata.name;
				this.SpriteMaterial.spriteName = itemdata.IconID;
			}

			// Shortages are only stored here; they are reported later, when the enchant button is
			// pressed.
			b_IsLackGold = UserInfo.Instance.UserInfoData.gold < expTableData.NeedGold;
			b_IsLackMaterial = curItemCount < expTableData.NeedItemNum;
				
			// A shortage adds the NGUI colour tag in front, so 3 of 5 items reads "[FF0000]3/5",
			// while enough items gives "5/5".
			LabelEnchantMaterialCount.text = string.Format("{2}{0}/{1}", curItemCount, expTableData.NeedItemNum, b_IsLackMaterial ? "[FF0000]" : string.Empty);
			LabelGoldCount.text = string.Format("{2}{0}/{1}", UserInfo.Instance.UserInfoData.gold, expTableData.NeedGold, b_IsLackGold ? "[FF0000]" : string.Empty);
		}
		
		HeroUIConst.HeroStatus beforeEnchantStatus = HeroUIDataManager.Instance.HeroStatus(HeroInven.Instance.ActiveHero);
		HeroUIConst.HeroStatus afterEnchantStatus = HeroUIDataManager.Instance.HeroStatusAfterEnchant(HeroInven.Instance.ActiveHero, i_LevelPlus);
		
		// 캐릭터 강화 전 에니메이션 호출
		HeroUIModelManager.Instance.SwitchCharAreaEffect(HeroUIConst.ModelType.Hero, true);
		
		if (_statusCurrent != null && _statusBefore != null && _statusGap != null && beforeEnchantStatus != null && afterEnchantStatus != null)
		{
			_statusBefore[0].text = "+" + _beforeEnchant;
			_statusBefore[1].text = beforeEnchantStatus.attack.ToString();
			_statusBefore[2].text = beforeEnchantStatus.defense.ToString();
			_statusBefore[3].text = beforeEnchantStatus.hp.ToString();

			_statusCurrent[0].text = "+" + (_beforeEnchant + i_LevelPlus);
			_statusCurrent[1].text = ((int)(afterEnchantStatus.attack)).ToString();
			_statusCurrent[2].text = ((int)(afterEnchantStatus.defense)).ToString();
			_statusCurrent[3].text = ((int)(afterEnchantStatus.hp)).ToString();

			// Gaps for level, attack, defense and HP; the level gap is always the single previewed
			// level. i_LevelPlus is cleared right after because later calls to RefreshExpInfo add
			// it to the hero's enchant.
			int[] gaps = { i_LevelPlus, (int)(afterEnchantStatus.attack - beforeEnchantStatus.attack), (int)(afterEnchantStatus.defense - beforeEnchantStatus.defense), (int)(afterEnchantStatus.hp - beforeEnchantStatus.hp) };
			i_LevelPlus = 0;
			
			// The largest gap picks one field width so all four gaps line up. With gaps 1, 25, 12
			// and 300 the width is 3, and the level shows as "(+  1)". N0 adds group separators,
			// so 1500 shows as "(+1,500)". A largest gap of zero or less, or of 10000 or more,
			// uses the width-4 branch.
			int max = gaps.Max();
			
			if (0 < max && max < 10)
			{
				for (int i = 0; i < gaps.Length; ++i)
				{
					_statusGap[i].text = string.Format("(+{0})", gaps[i]);
				}
			}
			else if (10 <= max && max < 100)
			{
				for (int i = 0; i < gaps.Length; ++i)
				{
					_statusGap[i].text = string.Format("(+{0,2:N0})", gaps[i]);
				}
			}
			else if (100 <= max && max < 1000)
			{
				for (int i = 0; i < gaps.Length; ++i)
				{
					_statusGap[i].text = string.Format("(+{0,3:N0})", gaps[i]);
				}
			}
			else if (1000 <= max && max < 10000)
			{
				for (int i = 0; i < gaps.Length; ++i)
				{
					_statusGap[i].text = string.Format("(+{0,4:N0})", gaps[i]);
				}
			}
			else
			{
				for (int i = 0; i < gaps.Length; ++i)
				{
					_statusGap[i].text = string.Format("(+{0,4:N0})", gaps[i]);
				}
			}
		}				
	}

	/// <summary>
	/// With checkState forced to false, CheckUpItems hides the material-source panel and restores
	/// the button text before the screen is deactivated. CheckUpItems then flips checkState to
	/// true.
	/// </summary>
	public void Hide()
	{
		checkState = false;
		CheckUpItems();	
		gameObject.SetActive(false);	
	}
	
	/// <summary>
	/// stageNum is only logged; every call rebuilds the same preview.
	/// </summary>
	public void SetupStage(short stageNum)
	{		
		SetupStageNew();
		
		Debug.LogError("stage num " + stageNum);
	}
	
	/// <summary>
	/// Creates the title slots on the first call with a positive id and level, putting one prefab
	/// copy under each position; if the prefab or the positions are missing it returns without
	/// creating anything. A non-positive id or level empties the member's slot instead.
	/// </summary>
	void UpdateHeroSlotTitle(int id, int level, int member)
	{
		if (0 < id && 0 < level)
		{
			if (_heroSlotTitles == null)
			{
				if (_heroSlotTitlePrefab != null && _heroSlotTitlePositions != null)
				{
					GameObject heroTitleSlotObj = null;
					_heroSlotTitles = new HeroBG_Slot[MaxHeroSlot];
					for (int i = 0; i < MaxHeroSlot; ++i)
					{
						if (_heroSlotTitlePositions[i] != null)
						{
							heroTitleSlotObj = NGUITools.AddChild(_heroSlotTitlePositions[i], _heroSlotTitlePrefab);
							if (heroTitleSlotObj != null)
							{
								_heroSlotTitles[i] = heroTitleSlotObj.GetComponent<HeroBG_Slot>();
							}
						}
					}
				}
				else
				{
					return;
				}
			}
			
			if (_heroSlotTitles[member] != null && 0 <= member && member < MaxHeroSlot)
			{
				_heroSlotTitles[member].SetHeroSlot(id, level);
			}
		}
		else if (_heroSlotTitles[member] != null && 0 <= member && member < MaxHeroSlot)
		{
			_heroSlotTitles[member].EmptyHeroSlot();
		}
	}

	/// <summary>
	/// Clicking an unselected card copies its hero into the first empty material slot (state
	/// kNoTeamCard) and hooks a cancel callback that empties that slot and unselects the card.
	/// Clicking a selected card finds the material slot with the same uid and empties it. When no
	/// slot is empty, the click does nothing.
	/// </summary>
	public void OnClickSlot(HeroUISlotHero selectCard)
	{		
		if (_heroCardObjs != null && selectCard != null)
		{
			if (selectCard.CardState != HeroUIConst.StateTypeCard.kSelectClickEnable)
			{
				bool Cancle = true;
				for (int i = 1; i < _heroCardObjs.Length; i++)
				{
					if (_heroCardObjs[i].CardState == HeroUIConst.StateTypeCard.kNoTeamCard)
					{
						_heroCardObjs[i].Setup(selectCard._heroData);
						_heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNormal);
						// The delegate captures i, which keeps the found slot index because the
						// loop breaks immediately after.
						_heroCardObjs[i].CancelCardCallBack = delegate()
						{
							_heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
							selectCard.ChangeState(HeroUIConst.StateTypeCard.kNormal);
							RefreshUpInfo();
						};
						Cancle = false;
						break;
					}
				}
				if (Cancle)
				{
					return;					
				}
			}
			else
			{
				for (int i = 1; i < _heroCardObjs.Length; i++)
				{					
					if(_heroCardObjs[i]._heroData.uid == selectCard._heroData.uid)
					{
						_heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
						selectCard.ChangeState(HeroUIConst.StateTypeCard.kNormal);							
						RefreshUpInfo();
						return;
					}
					
				}
			}
			// Reached only after a card was placed. Marking it selected stops it from being placed
			// twice, and the totals are then rebuilt.
			selectCard.ChangeState(HeroUIConst.StateTypeCard.kSelectClickEnable);
			_materialCard = selectCard;
			RefreshUpInfo();
		}
	}
	
	/// <summary>
	/// Totals the placed materials and updates the cost, gem and experience labels. When the
	/// target's grade is outside 1..MaxGrade, price and gems stay zero and the button stays
	/// disabled.
	/// </summary>
	void RefreshUpInfo()
	{
		_buttonHeroUP.isEnabled = false;
		_priceNum = 0;
		m_EnchantUseGemCount = 0;
		m_AllUseGemCount = 0;
		
		if (0 < _heroCardObjs[0]._heroData.tableData.Grade && _heroCardObjs[0]._heroData.tableData.Grade <= Table<GlobalTableData>.GetProperty("MaxGrade").Note)
		{
			int heroExp = 0;
			int heroExpForPrice = 0;
			for (int i = 1; i < _heroCardObjs.Length; ++i)
			{
				if (_heroCardObjs[i].CardState == HeroUIConst.StateTypeCard.kNormal)
				{
					// Each material gives its table HeroUpExp plus the ProvideExp of the upgrade
					// row for its own enchant level.
					heroExp += _heroCardObjs[i]._heroData.tableData.HeroUpExp + Table<ExpUpGradeTableData>.DataList[_heroCardObjs[i]._heroData.enchant].ProvideExp;
					// Only HeroUpExp counts toward the price, so a material's own enchant level
					// adds experience but no gold.
					heroExpForPrice += _heroCardObjs[i]._heroData.tableData.HeroUpExp;
					_buttonHeroUP.isEnabled = true;
					// Gems are charged per material at the target hero's enchant row, so two
					// materials cost twice that row's NeedJewel.
					m_EnchantUseGemCount += Table<ExpUpGradeTableData>.DataList[_heroCardObjs[0]._heroData.enchant].NeedJewel;
				}
			}
			
			// 강화에 필요한 비용(마우로프)
			_priceNum = Mathf.CeilToInt((float)heroExpForPrice * (float)Table<GlobalTableData>.GetProperty("UpGradeExpGold").Note / 10000f);
			
			// Sets i_LevelPlus and returns the experience left over after the levels it can pay
			// for; that leftover fills the bar.
			int remainExp = CalculateLevelPlus(HeroInven.Instance.ActiveHero.enchantExp + heroExp);
			
			RefreshExpInfo(HeroInven.Instance.ActiveHero.enchantExp + heroExp, remainExp);
			
			// 계산된 가격(마우로프) 라벨에 보여줌
			if (_priceNum <= UserInfo.Instance.UserInfoData.gold)
			{
				_price.text = _priceNum.ToString();
				_price2.text = _priceNum.ToString();
			}
			else
			{
				// When gold is short the price shows in red; OnClickHeroUPBegin handles the
				// shortfall.
				_price.text = string.Format("[f00000]" + _priceNum);
				_price2.text = string.Format("[f00000]" + _priceNum);
			}
			
			// 기본 젬 소모
			ConsumeGemLabel.text = m_EnchantUseGemCount.ToString();
			SecondConsumeGemLabel.text = ConsumeGemLabel.text;
		}
		// Runs even when the grade check fails, so the total gem count never keeps a value from an
		// earlier gold-shortfall prompt.
		m_AllUseGemCount = m_EnchantUseGemCount;
	}	
	
	/// <summary>
	/// Checks in order that a distinct material is chosen, that the hero is below MaxUpgrade, that
	/// gold covers the price, and that gems cover the enchant cost. Only when every check passes
	/// does it move straight to stage 1.
	/// </summary>
	public void OnClickHeroUPBegin()
	{
		if (_state != null && HeroInven.Instance.ActiveHero != null && _materialCard._heroData != null && HeroInven.Instance.ActiveHero.uid != _materialCard._heroData.uid)
		{
			if (HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade <= HeroInven.Instance.ActiveHero.enchant)
			{
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("limitEnchant"));
			}
			else if (UserInfo.Instance != null && UserInfo.Instance.UserInfoData.gold < _priceNum)
			{
				//强化的时候钻石显示不正确
				int needModenum = Mathf.CeilToInt((_priceNum - UserInfo.Instance.UserInfoData.gold) * Table<GlobalTableData>.GetProperty("GoldDiamond_Proportion").Note / 10000f);
				// The missing gold is converted to gems at GoldDiamond_Proportion ten-thousandths
				// per gold, rounded up. For example, 300 missing gold at 50 gives 1.5, so 2 gems,
				// which are added to the enchant gems.
				m_AllUseGemCount = m_EnchantUseGemCount + needModenum;
				SecondConsumeGemLabel.text = m_AllUseGemCount.ToString();
				_price2.text = string.Format("[FF0000]{0}", UserInfo.Instance.UserInfoData.gold);
				// Confirming runs SwitchStageOnItemUp, which checks gems against this combined
				// total rather than the enchant-only count.
				MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GoldNotEnough_JewelConsumeTip"), needModenum), gameObject, "SwitchStageOnItemUp");

				b_IsUseGem = true;
				
			}
			else if (UserInfo.Instance != null && UserInfo.Instance.UserInfoData.gem < m_EnchantUseGemCount)
			{
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"), gameObject, "BuyGem");
			}
			else
			{
				b_IsUseGem = false;
				_state.SwitchStage(1);
			}
		}
		else
		{
			Debug.Log("Can't begin to upgrade the hero.");
		}
	}

	/// <summary>
	/// Second check after the gold-shortfall prompt: gems must cover the enchant cost plus the
	/// converted gold.
	/// </summary>
	public void SwitchStageOnItemUp()
	{
		if (UserInfo.Instance != null && UserInfo.Instance.UserInfoData.gem < m_AllUseGemCount)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"), m_AllUseGemCount), gameObject, "BuyGem");
		}
		else 
		{
			_state.SwitchStage(1);
		}
	}
	
	public void BuyGold()
	{
		if (ShopUI.Instance != null)
		{
			ShopUI.Instance.OnClickTopGoldButton();
		}
	}
	
	public void BuyGem()
	{
		if (ShopUI.Instance != null)
		{
			ShopUI.Instance.OnClickTopJewelButton();
		}
	}
	
	public void OnClickHeroUPDoing()
	{
		
	}
	
	/// <summary>
	/// The model is hidden before switching back to the enhancement state to start over.
	/// </summary>
	public void OnClickHeroCancle()
	{
		HeroUIModelManager.Instance.Hide();//모델을 강제 숨김
		
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateUP);
	}
	
	/// <summary>
	/// Below MaxUpgrade the player stays in the enhancement flow; at the cap, no further enhancing
	/// is possible, so the info view opens.
	/// </summary>
	public void OnClickOK()
	{
		HeroUIModelManager.Instance.SwitchBackEffect(false);
		if (HeroInven.Instance != null && HeroInven.Instance.ActiveHero != null && HeroInven.Instance.ActiveHero.enchant < HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade)
		{
			OnClickHeroCancle();
		}
		else
		{
			// MAX 강화 됬을 시 영웅 상세로...
			HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateInfo);
		}
	}
	
	/// <summary>
	/// First step of the result sequence: after the tween, it plays model animation 0 and chains
	/// OnTweenFinishedHandler2 as the finish callback.
	/// </summary>
	public void OnTweenFinishedHandler()
	{
		if (_eventDelegate != null)
		{
			Destroy(_eventDelegate);
		}
		HeroUIModelManager.Instance.PlayModelAnimation(0, new EventDelegate(this, "OnTweenFinishedHandler2"));
	}
	
	/// <summary>
	/// Final step: removes the model in slot 1 and its effects, then reads the enchant result
	/// stored on _state. Error code 0 goes to stage 3 and refreshes the hero's fight ratio; any
	/// other code shows a message that leads back to stage 0.
	/// </summary>
	public void OnTweenFinishedHandler2()
	{
		if (_eventDelegate != null)			
		{
			Destroy(_eventDelegate);
		}

		HeroUIModelManager.Instance.DestroyModel(_heroObjModels[1]);
		HeroUIModelManager.Instance.TurnOffEffect();
		_heroObjModels[1] = null;
		
		if (_state.packetResult.errorCode == 0) 
		{
			// 강화 성공
			_state.SwitchStage(3);
			FightRatioUI.Instance.SetHeroEnchantFightRatio(HeroInven.Instance.ActiveHero);
		}
		else 
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Text_HeroUI_UP5_BackTitle"), _state.gameObject, "StageBack");
		}
	}
	
	/// <summary>
	/// Confirm callback of the failure message.
	/// </summary>
	private void StageBack()
	{
		// 강화 실패.
		_state.SwitchStage(0);
	}
	
	/// <summary>
	/// Hides the top bar and rebuilds the gold and material counts, so purchases made in the store
	/// show on return.
	/// </summary>
	public void RecoveryFromStore()
	{
		TopInfoUI.Instance.Hide();
		SetupStageNew();
	}
	
	/// <summary>
	/// Empties every material slot, resets the shared card list, rebuilds the preview through
	/// SetupStage, then recomputes the totals, which are zero with no materials placed.
	/// </summary>
	public void CancelAllSelect()
	{
		for (int i = 1; i < _heroCardObjs.Length; ++i)
		{
			if (_heroCardObjs[i] != null)
			{
				_heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
			}
		}
		
		if (HeroUIShare.Instance != null)
		{
			HeroUIShare.Instance.Setup();
		}
		SetupStage(0);
		RefreshUpInfo();
	}
	
	/// <summary>
	/// expEx is the experience left after the levels counted in i_LevelPlus, shown against the
	/// NeedExp of the level after the predicted one. For example, enchant 4 with one level gained,
	/// row 6 needing 200 and 50 left over gives "+5", a quarter-filled bar and "50/200".
	/// </summary>
	void RefreshExpInfo(int exp, int expEx)
	{
		if (_heroCardObjs[0] == null)
		{
			return;
		}
		
		bool isMaxGrade = false;

		_heroCardObjs[0]._heroEnchant.text = string.Empty + (_heroCardObjs[0]._heroData.enchant + i_LevelPlus);

		int nextEnchantSuccessNeedExpIndex = _heroCardObjs[0]._heroData.enchant + i_LevelPlus + 1;
		// Going past MaxUpgrade means no further level can be bought, so the bar shows full with
		// MAX.
		if (nextEnchantSuccessNeedExpIndex > HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade)
		{
			isMaxGrade = true;
		}

		// 인덱스 최대치 버그 처리
		if (nextEnchantSuccessNeedExpIndex >= ExpUpGradeTable.DataList.Length)
			nextEnchantSuccessNeedExpIndex = ExpUpGradeTable.DataList.Length - 1;

		int needExp = ExpUpGradeTable.DataList[nextEnchantSuccessNeedExpIndex].NeedExp;		
		
		float exppercent = (float)expEx / (float)needExp;

		_heroCardObjs[0]._heroEnchant.text = "+" + (_heroCardObjs[0]._heroData.enchant + i_LevelPlus);
		
		// The fill is clamped to 1 when the leftover exceeds the need.
		_successExpSprite.fillAmount = exppercent >= 1 ? 1 : exppercent;
		
		if (isMaxGrade)
		{
			_successExpSprite.fillAmount = 1;
			_successRate.text = "MAX";
			// Also sets the full flag, so the one-key fill asks before adding material past the
			// cap.
			b_isFullSuccessRate = true;
		}
		else
		{
			_successExpSprite.fillAmount = exppercent >= 1 ? 1 : exppercent;
			_successRate.text = expEx.ToString() + "/" + needExp.ToString();	
		}

		_successRate2.text = _successRate.text;	
		_successExpSprite2.fillAmount = _successExpSprite.fillAmount;
	}

	/// <summary>
	/// Uses the same experience total and level loop as RefreshUpInfo with CalculateLevelPlus, but
	/// without the MaxUpgrade cap or the full-rate flag. It returns the predicted level and leaves
	/// i_LevelPlus set.
	/// </summary>
	public int GetCurHeroEnchantLevel()
	{
		int exp = HeroInven.Instance.ActiveHero.enchantExp;
		for (int i = 1; i < _heroCardObjs.Length; i++)
		{
			if (_heroCardObjs[i].CardState == HeroUIConst.StateTypeCard.kNormal)//判断材料栏是否放入了合成材料
			{
				exp += _heroCardObjs[i]._heroData.tableData.HeroUpExp + ExpUpGradeTable.DataList[_heroCardObjs[i]._heroData.enchant].ProvideExp;
			}
		}
		
		
		i_LevelPlus = 0;
		
		ExpUpGradeTableData[] expLevelTableDatas = ExpUpGradeTable.DataList;
		for (int i = _heroCardObjs[0]._heroData.enchant + 1; i < HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade; ++i)
		{
			if (i < expLevelTableDatas.Length && exp >= ExpUpGradeTable.DataList[i].NeedExp)
			{
				++i_LevelPlus;
				exp -= ExpUpGradeTable.DataList[i].NeedExp;
			}
		}
		
		return i_LevelPlus + HeroInven.Instance.ActiveHero.enchant;
	}

	/// <summary>
	/// Spends exp on the upgrade rows above the target's enchant, up to MaxUpgrade - 1, checking
	/// each row against what is left. For example, with enchant 2, rows 3 and 4 needing 100 and
	/// 150, and 300 experience: row 3 leaves 200 and row 4 leaves 50, so i_LevelPlus is 2 and 50 is
	/// returned.
	/// </summary>
	int CalculateLevelPlus(int exp)
	{		
		i_LevelPlus = 0;
		
		ExpUpGradeTableData[] expLevelTableDatas = ExpUpGradeTable.DataList;		
		for (int i = _heroCardObjs[0]._heroData.enchant + 1; i < HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade; ++i)
		{
			// Rows beyond the end of the table are skipped rather than read.
			if (i < expLevelTableDatas.Length && exp >= ExpUpGradeTable.DataList[i].NeedExp)
			{
				++i_LevelPlus;
				exp -= ExpUpGradeTable.DataList[i].NeedExp;
			}
		}

		// Every tenth level that the materials reach is flagged as full, and the one-key fill asks
		// for confirmation there. This matches grade stepping up every ten enchant levels.
		if (i_LevelPlus > 0 && (i_LevelPlus + HeroInven.Instance.ActiveHero.enchant) % 10 == 0)
		{
			b_isFullSuccessRate = true;
		}
		else
		{
			b_isFullSuccessRate = false;
		}

		// Caps the gain so that enchant plus gain never passes MaxUpgrade; the returned leftover
		// is not adjusted.
		if (i_LevelPlus + HeroInven.Instance.ActiveHero.enchant >= HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade)
		{
			i_LevelPlus = HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade - HeroInven.Instance.ActiveHero.enchant;
		}
		
		return exp;
	}
	
	//자동 강화
	//1.一键合成赋值逻辑  2.合成条件判断
	public void ChangeContinueUp()
	{
		// ChangeContinueUp is the confirm callback of the overflow prompt; setting the flag lets
		// the rerun skip the prompt.
		b_IsContinueUp = true;
		OnOneKeyHeroUP();
	}

	/// <summary>
	/// Fills empty material slots with eligible cards one at a time, refreshing after each so the
	/// full-rate flag reflects the slots filled so far. A card is eligible when its grade equals
	/// enchant / 10 + 1 (enchant 23 wants grade 3), it is not already selected, its MinMaxEvolution
	/// ends in a digit below 5 or its type is kPursuerII, and its type is not kPursuer.
	/// </summary>
	public void OnOneKeyHeroUP()
	{
		List<HeroUISlotHero> heroSort = HeroUIShare.Instance.HeroUICardLists.FindAll(delegate(HeroUISlotHero card)
		                                                                             { return card._heroData != null && HeroInven.Instance.ActiveHero.enchant / 10 + 1 == card._heroData.tableData.Grade && card.CardState != HeroUIConst.StateTypeCard.kSelectClickEnable && (card._heroData.tableData.MinMaxEvolution % 10 < 5 || card._heroData.tableData.HeroType == (int)HeroUIConst.HeroTabState.kPursuerII) && card._heroData.tableData.HeroType != (int)HeroUIConst.HeroTabState.kPursuer; });
		
		// Sorts by ascending grade.
		heroSort.Sort((HeroUISlotHero x, HeroUISlotHero y) => x._heroData.tableData.Grade - y._heroData.tableData.Grade);
		
		for (int i = 0; i < heroSort.Count; i++)
		{
			if (_heroCardObjs != null && heroSort[i] != null && heroSort[i].CardState != HeroUIConst.StateTypeCard.kSelectClickEnable)
			{
				// Once the placed materials reach the flagged level, the fill stops and asks
				// before adding more; confirming reruns this method with b_IsContinueUp set.
				if (Instance.IsFullSuccessRate && !b_IsContinueUp)
				{
					MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroAndEquip_EnchantExpOverflow"), gameObject, "ChangeContinueUp"
					                                     ,InGameMessageTable.GetPropertyFromLanguage("StaticLabel_PvpTeamUI_Ok"));
					return;
				}
				bool Cancle = true;
				HeroUISlotHero temp = heroSort[i];
				for (int j = 1; j < _heroCardObjs.Length; j++)
				{
					if (_heroCardObjs[j].CardState == HeroUIConst.StateTypeCard.kNoTeamCard)
					{
						_heroCardObjs[j].Setup(heroSort[i]._heroData);
						_heroCardObjs[j].ChangeState(HeroUIConst.StateTypeCard.kNormal);
						// The delegate captures j, which keeps this slot's index because the loop
						// breaks right after.
						_heroCardObjs[j].CancelCardCallBack = delegate()
						{
							_heroCardObjs[j].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
							temp.ChangeState(HeroUIConst.StateTypeCard.kNormal);
							RefreshUpInfo();
						};
						Cancle = false;
						break;
					}
				}
				// With no empty slot left, the fill ends and clears the continue flag.
				if (Cancle)
				{
					b_IsContinueUp = false;
					RefreshUpInfo();
					return;
				}
				else if (i == _heroCardObjs.Length)
				{
					return;
				}
			}
			heroSort[i].ChangeState(HeroUIConst.StateTypeCard.kSelectClickEnable);
			_materialCard = heroSort[i];
			RefreshUpInfo();
		}
		// Cleared after a full pass, so the next one-key fill prompts again.
		b_IsContinueUp = false;
	}
	
	//강화 버튼 클릭
	public void OnClickEnchantBtn()
	{
		// Relies on the shortage flags from the last SetupStageNew. Gold is checked before
		// materials, and either shortage stops the send.
		if (b_IsLackGold)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_NeedGold"), gameObject, "BuyGold");
			return;
		}

		if (b_IsLackMaterial)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("EnchantNotEnough"));
			return;
		}

		// 강화 패킷 전송
		_state.Send_C2S_Hero_Enchant(HeroInven.Instance.ActiveHero.uid);

		NativeDebug.LogError("click enchant btn");
	}

	//取消按钮
	public void OnClickReturnBtn()
	{
		// Hides the enhancement state and rebuilds the hero info view.
		_state.Hide();
		HeroUIInfo.Instance.Setup();
		NativeDebug.LogError("click return btn");
	}

	/// <summary>
	/// Builds the reset preview. Each total from the upgrade row for the current enchant is scaled
	/// by ResetProportion / 100 and truncated to an integer; with a rate of 0.5, a TotalGold of
	/// 1001 gives 500.
	/// </summary>
	public void OnClickResertHeroBut()
	{
		arrayCountItemList = new List<int>();
		arrayItemList = new List<ItemTableData>();
		resertRate = GlobalTable.GetNote("ResetProportion") / 100;
		expUpGradeTableUp = ExpUpGradeTable.GetPropertyFromLevel(HeroInven.Instance.ActiveHero.enchant);
		int[] arrayItemCounts = expUpGradeTableUp == null ? new int[0] : new int[] { (int)(expUpGradeTableUp.TotalGold * resertRate), (int)(expUpGradeTableUp.TotalWhite * resertRate),//转移的觅欧  转移的N级碎片
			(int)(expUpGradeTableUp.TotalGrag * resertRate), (int)(expUpGradeTableUp.TotalGreen * resertRate),
			(int)(expUpGradeTableUp.TotalViolet * resertRate), (int)(expUpGradeTableUp.TotalOrange * resertRate),
			(int)(expUpGradeTableUp.TotalRed * resertRate), (int)(expUpGradeTableUp.TotalBlack * resertRate) 
		};
		// Counts are kept only up to the first zero; anything after it is dropped, even if
		// non-zero.
		for (int i = 0; i < arrayItemCounts.Length; i++)
		{
			if (arrayItemCounts[i] == 0)
			{
				break;
			}
			arrayCountItemList.Add(arrayItemCounts[i]);
		}
		// Counts and item IDs are paired by position, so the first count goes with the first ID.
		int[] arrayItems = { 3001, 3171, 3172, 3173, 3174, 3175, 3176, 3177, 3178 };//ID
		for (int i = 0; i < arrayCountItemList.Count; i++)
		{
			arrayItemList.Add(ItemTable.GetProperty(arrayItems[i]));
		}

		expUpGradeTableUpText = InGameMessageTable.GetPropertyFromLanguage("StrengthenReset_Content1");
		// Without an upgrade row there is nothing to show, so only a log entry is written.
		if (expUpGradeTableUp != null)
		{
			MessageBoxUI.Instance.PushMessageBoxDisplayItems(expUpGradeTableUpText, this.gameObject, "StartResertHero", InGameSystemMessage.GetPropertyFromLanguage("Ok"),
			                                                 arrayItemList, arrayCountItemList);
		}
		else 
		{
			NativeDebug.LogError("expUpGradeTableUp is null");
		}
	}

	/// <summary>
	/// Confirm callback of the reset preview; sends the active hero's uid and waits for the reply
	/// handled by Recv_S2C_Hero_Resert.
	/// </summary>
	public void StartResertHero()
	{
		NativeDebug.LogError("send StartResertHero message");
		CPacket msg = new CPacket();
		C2S_Hero_Resert tempPacket = new C2S_Hero_Resert();
		tempPacket.uidBase = HeroInven.Instance.ActiveHero.uid;
		msg.AddBsonPacket(tempPacket, PacketType.Hero_Reset);
		
		ClientSocket.Instance.SendPacketWaitRequest(msg);
	}

	/// <summary>
	/// Registered for PacketType.Hero_Reset in Start. On success it requests fresh hero, item and
	/// user data from the server and shows a message whose confirm reruns SetupStageNew; a null
	/// packet is ignored.
	/// </summary>
	private void Recv_S2C_Hero_Resert(CPacket packet)
	{
		if (packet != null)
		{
			S2C_Hero_Resert temppacket = packet.GetBsonPacket<S2C_Hero_Resert>();
			int errorCode = temppacket.result;

			if (errorCode == 0)
			{
				HeroInven.Instance.Send_C2S_Hero_Inven(false);
				ItemInven.Instance.Send_C2S_Item_Inven(false);
				UserInfo.Instance.SendUserInfo(false);
				
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StrengthenReset_Success"), gameObject,"SetupStageNew");//Hero's Enchant level has reset
			}
			else
			{
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StrengthenReset_Faild"));
			}
		}
	}

	//检测是否满足合并条件
	public void CheckUpItems()
	{
		//合并查看
		if (checkState)
		{
			Debug.LogError("CheckUpItems");
			// The 3D item viewport needs a source camera; if none is set, it takes the camera on
			// the object named "UI Camera1", which must exist.
			if (checkCamerSource.sourceCamera == null)
				checkCamerSource.sourceCamera = GameObject.Find("UI Camera1").GetComponent<Camera>();
			// Uses itemdata from the last SetupStageNew, which must have found the material item.
			checkTitleLabel.text = SetcompoundUpTitle(itemdata);
			InitcompoundUpSlot(itemdata);
			LabelCheckBut.text = InGameMessageTable.GetPropertyFromLanguage("WantBack");
			IsShowcompoundItemUpPanel(true);
		}
		else
		{
			LabelCheckBut.text = InGameMessageTable.GetPropertyFromLanguage("Hero_Up_GainDes");
			IsShowcompoundItemUpPanel(false);
		}
		// Flipped after acting, so each call alternates between showing and hiding.
		checkState = !checkState;
	}
	
	/// <summary>
	/// Each slot i reads OptionPoint[i]: a non-zero value is a quest table ID whose entry is shown
	/// in that slot, and zero hides the slot. OptionPoint needs at least as many entries as
	/// SlotsCompondUp.
	/// </summary>
	private void InitcompoundUpSlot(ItemTableData compoundItem)
	{
		for (int i = 0; i < SlotsCompondUp.Length; i++)
		{
			if (compoundItem.OptionPoint[i] != 0)
			{
				SlotsCompondUp[i].IsMatrialMode = true;
				SlotsCompondUp[i].IsMatrialModeEnum = PictureBoolUISlotCompond.MatrialMode.heroUp;
                QuestTableData dataItem = Table<QuestTableData>.GetProperty(compoundItem.OptionPoint[i]);
				SlotsCompondUp[i].Show(dataItem.ID, dataItem.Name, dataItem.QuestIcon);
				SlotsCompondUp[i].gameObject.SetActive(true);
			}
			else
			{
				SlotsCompondUp[i].Hide();
			}
		}
	}
	
	/// <summary>
	/// Puts the item name into the localized MaterialGetWay format.
	/// </summary>
	private string SetcompoundUpTitle(ItemTableData tempCompound)
	{
		return string.Format(InGameMessageTable.GetPropertyFromLanguage("MaterialGetWay"), tempCompound.name);
	}
	
	
	public void IsShowcompoundItemUpPanel(bool isShowCompound)
	{
		compoundItemUp.SetActive(isShowCompound);
	}
}
