using UnityEngine;

/// <summary>
/// The active hero's panel: its name, level, enchant and stats, and the buttons to the other
/// states and to the skill and specialization screens.
/// </summary>
public class HeroUIInfo : MonoBehaviour
{
	/// <summary>The info panel: the first one placed.</summary>
	public static HeroUIInfo Instance;

	public UILabel _nameLabel;
	public UILabel _levelLabel;
	public UILabel _enchantLabel;
	public UILabel _attackLabel;
	public UILabel _defenseLabel;
	public UILabel _hpLabel;

	/// <summary>True while the specialization screen is asked for.</summary>
	public bool _isSpecialized;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	/// <summary>Fills the panel with the active hero; a hero screen in another state goes back to the info state.</summary>
	public void Setup()
	{
		if (HeroUIManager.Instance.GetState() != HeroUIConst.StateType.kStateInfo)
		{
			HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateInfo);
		}
		HeroInfo hero = HeroInven.Instance.ActiveHero;
		HeroUIConst.HeroStatus status = HeroUIDataManager.Instance.HeroStatus(hero);
		_nameLabel.text = hero.tableData.Name;
		_levelLabel.text = "Lv." + hero.level;
		_enchantLabel.text = "+" + hero.enchant;
		_attackLabel.text = ((int)status.attack).ToString();
		_defenseLabel.text = ((int)status.defense).ToString();
		_hpLabel.text = ((int)status.hp).ToString();
	}

	public void OnClickUP()
	{
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateUP);
	}

	public void OnClickMix()
	{
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateMix);
	}

	public void OnClickRandomLv()
	{
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateRandomLv);
	}

	public void OnClickHerit()
	{
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateHerit);
	}

	/// <summary>Back to the team, with the top bar (and its Back) that the info hid.</summary>
	public void OnClickBack()
	{
		TopInfoUI.Instance.Show();
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateTeam);
	}

	public void OnClickSkill()
	{
		HeroSkillUpgradeUI.Instance.Show(HeroInven.Instance.ActiveHero);
	}

	/// <summary>Asks whether to reset the skills for gems; OK goes to the skill screen's confirm.</summary>
	public void OnClickSkillReset()
	{
		MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("Skill_Reset_Confirm"), Table<GlobalTableData>.GetProperty("SkillResetNeedJewel").Note),
			HeroSkillUpgradeUI.Instance.gameObject, "OnClickSkillResetConfirm", InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok"));
	}

	/// <summary>
	/// true opens the specialization screen and asks for the active hero's specialization, which
	/// the reply fills in; false leaves it.
	/// </summary>
	public void OnClickSpecienlized(bool isOn)
	{
		_isSpecialized = isOn;
		HeroSpecializeUI.Instance.gameObject.SetActive(isOn);
		if (isOn)
		{
			HeroSpecializeUI.Instance.OpenSpecialized();

			CPacket packet = new CPacket();
			C2S_ReqAttSpecial payload = new C2S_ReqAttSpecial();
			payload.hero_uid = HeroInven.Instance.ActiveHero.uid;
			payload.type = -1;
			packet.AddBsonPacket(payload, PacketType.ReqAttSpecial);
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
	}
}
