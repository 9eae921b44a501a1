/*
 * A singleton skill-upgrade screen that lists a hero's skills in slot objects and handles upgrade
 * and reset packets. Show records the HeroInfo, swaps the top bar and hero state panel, and calls
 * UpdateUI, which fills one slot per skill in the hero's table and hides the rest. A slot's
 * confirmed upgrade is sent through Send_C2S_Hero_Skill_Upgrade. The reply handler, registered in
 * Start, writes the new grade, redraws the slots, refreshes user info and plays an effect. Show
 * must run before any upgrade is sent, because both the send and receive paths use _heroInfo.
 */
using UnityEngine;

public class HeroSkillUpgradeUI : MonoBehaviour
{
	public static HeroSkillUpgradeUI Instance;

	public UILabel LabelReset = null;
	public UILabel _label_NameTitle = null;
	public UILabel _label_Name = null;
	public UILabel _staticLabel_Tip1 = null;
	public UILabel _staticLabel_Tip2 = null;

	/// <summary>
	/// Set by Show. UpdateUI, the upgrade sender and the reply handler all read it.
	/// </summary>
	HeroInfo _heroInfo = null;

	public UILabel _label_HeartCount = null;

	public HeroSkillUpgradeSlotUI[] _skillSlotUI;

    public GameObject SkillUpgradeEffect = null;

	void Awake()
	{
		// The object hides itself here, so Start, which sets label text and registers the packet
		// handler, runs only when Show first activates it.
		Instance = this;
		gameObject.SetActive(false);
	}
	
	void Start()
	{
		_staticLabel_Tip1.text = InGameMessageTable.GetPropertyFromLanguage("HeroSkillUpgradeUI.Tip1");
		_staticLabel_Tip2.text = InGameMessageTable.GetPropertyFromLanguage("HeroSkillUpgradeUI.Tip2");
        LabelReset.text = InGameMessageTable.GetPropertyFromLanguage("Skill_Reset");
		PacketManager.Instance.AddPacket(PacketType.Hero_Skill_Upgrade, Recv_S2C_Hero_Skill_Upgrade);
	}
	
	public void Show(HeroInfo heroInfo)
    {
        TopInfoUI.Instance.Show();
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kSkillUpgrade);

        HeroUIStateInfo.Instance.Hide();

		_heroInfo = heroInfo;
		
		gameObject.SetActive(true);
		
		_label_NameTitle.text = heroInfo.tableData.Title;
		_label_Name.text = heroInfo.tableData.Name;
		
		UpdateUI();
	}
	
	public void UpdateUI()
	{
		// The slot count comes from the inspector array. With SkillCount 3 and four slots, slots 0
		// to 2 are filled and slot 3 is hidden. Skills beyond the slot count are not shown.
		for(int i=0; i<_skillSlotUI.Length; i++)
		{
			if(i < _heroInfo.tableData.SkillCount)
			{
				// Looks up the table row for the hero's current grade of that skill.
				SkillTableData data = _heroInfo.GetSkillDataFromGrade(_heroInfo.tableData.SkillID[i], _heroInfo.GetSkillGrade(_heroInfo.tableData.SkillID[i]));
				
				_skillSlotUI[i].gameObject.SetActive(true);
				
				
				_skillSlotUI[i].SetSkillData(_heroInfo.tableData.SkillID[i], data,_heroInfo.level);
			}
			else
			{
				_skillSlotUI[i].gameObject.SetActive(false);
			}
		}

		_label_HeartCount.text = UserInfo.Instance.UserInfoData.friendship_point.ToString("#,##0");
	}
	
	/// <summary>
	/// Reverses Show: hides the top bar and this screen, then brings back the hero state panel.
	/// </summary>
	public void Hide()
	{
        TopInfoUI.Instance.Hide();

		gameObject.SetActive(false);

        HeroUIStateInfo.Instance.Show();
	}
	
	
	public void OnClockButtonClick()
	{
		Hide();
	}

	public void BuyGem()
	{
		if(ShopUI.Instance != null)
			ShopUI.Instance.BuyGem();
	}

	/// <summary>
	/// This targets the inventory's active hero rather than _heroInfo.
	/// </summary>
	public void Send_Hero_Skill_Reset()
	{
		CPacket msg = new CPacket();
		C2S_Hero_Skill_Reset payload = new C2S_Hero_Skill_Reset();
		payload.hero_uid = HeroInven.Instance.ActiveHero.uid;
		msg.AddBsonPacket(payload, PacketType.Hero_Skill_Reset);
		ClientSocket.Instance.SendPacketWaitRequest(msg);
	}

	void OnClickSkillResetConfirm()
	{
		// The gem count is compared with the Note of the SkillResetNeedJewel global row. When gems
		// are short, the message box offers BuyGem, which it calls by name on this object.
		if(UserInfo.Instance.UserInfoData.gem >= Table<GlobalTableData>.GetProperty("SkillResetNeedJewel").Note)
		{
			Send_Hero_Skill_Reset();
		}
		else
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"), gameObject, "BuyGem", InGameMessageTable.GetPropertyFromLanguage("SkillResetBuyGemOk"));
		}
	}

	/// <summary>
	/// The reset flow starts in HeroUIInfo. OnClickSkillResetConfirm is not called from the code
	/// shown here.
	/// </summary>
	public void OnClickSkillResetBtn()
	{
		HeroUIInfo.Instance.OnClickSkillReset();
	}


	
	
	public void Send_C2S_Hero_Skill_Upgrade(int baseSkillID)
	{
		CPacket msg = new CPacket();
		
		C2S_Hero_Skill_Upgrade payload = new C2S_Hero_Skill_Upgrade();
		
		payload.hero_uid = _heroInfo.uid;
		payload.skill_table_id = baseSkillID;	
		
		msg.AddBsonPacket(payload, PacketType.Hero_Skill_Upgrade);
		
		ClientSocket.Instance.SendPacketWaitRequest(msg);
		
	}


	void Recv_S2C_Hero_Skill_Upgrade(CPacket packet)
	{
		S2C_Hero_Skill_Upgrade payload = packet.GetBsonPacket<S2C_Hero_Skill_Upgrade>();
		
		switch((HeroSkillUpgradeResult)payload.result)
		{
		case HeroSkillUpgradeResult.kSuccess:
		
 			// skill_list is keyed by skill table ID. The new grade goes into _heroInfo and, if
 			// HeroInven finds the hero, into its copy as well.
 			_heroInfo.skill_list[payload.skill_table_id] = payload.skill_grade;

            HeroInfo info = HeroInven.Instance.GetHeroInfo(_heroInfo.uid);
            if (info != null)
                info.skill_list[payload.skill_table_id] = payload.skill_grade;


			// Redraws after the grade is stored, so each slot re-reads the row for the new grade
			// and re-checks its button.
			UpdateUI();

			UserInfo.Instance.SendUserInfo(false);

            ShowSkillUpgradeEffect();

            FightRatioUI.Instance.SetSkillUpFightRatio(payload.skill_table_id, info);
			break;

		case HeroSkillUpgradeResult.kNotEnoughHeart:
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroSkillUpgradeResult.kNotEnoughHeart"));
			break;

		case HeroSkillUpgradeResult.kMaxGrade:
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroSkillUpgradeResult.kMaxGrade"));
			break;
		
		default:
			// Result codes without their own message show the raw number.
			MessageBoxUI.Instance.PushMessageBox(string.Format("Error. Code{0}", payload.result));
			break;
		}

	}

    void ShowSkillUpgradeEffect()
    {
        SkillUpgradeEffect.SetActive(true);
        // disableEffect is invoked by name. A pending timer is cancelled first, so a second
        // upgrade within 1.5 s keeps its effect for the full time.
        CancelInvoke("disableEffect");
        Invoke("disableEffect", 1.5f);
    }
    void disableEffect()
    {
        SkillUpgradeEffect.SetActive(false);
    }
}
