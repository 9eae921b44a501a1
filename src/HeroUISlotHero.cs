using System;
using UnityEngine;

/// <summary>
/// A hero card of the hero screen's list, or a slot that holds one (the enchant's target and
/// materials). A tap goes to the shown state; a filled material slot's tap gives the card back.
/// </summary>
public class HeroUISlotHero : MonoBehaviour
{
	public HeroInfo _heroData;

	public UILabel _heroName;
	public UILabel _heroLevel;
	public UILabel _heroEnchant;
	public UISprite _heroIcon;
	/// <summary>Shown while the card is picked.</summary>
	public GameObject _selectMark;

	/// <summary>Set on a filled material slot: empties it and gives its card back.</summary>
	public Action CancelCardCallBack;

	private HeroUIConst.StateTypeCard _cardState = HeroUIConst.StateTypeCard.kNormal;

	public HeroUIConst.StateTypeCard CardState { get { return _cardState; } }

	public void Setup(HeroInfo hero)
	{
		_heroData = hero;
		_heroName.text = hero.tableData.Name;
		_heroLevel.text = "Lv." + hero.level;
		_heroEnchant.text = "+" + hero.enchant;
		_heroIcon.spriteName = hero.tableData.IconID;
	}

	/// <summary>kNoTeamCard empties the slot; kSelectClickEnable marks the card picked.</summary>
	public void ChangeState(HeroUIConst.StateTypeCard state)
	{
		_cardState = state;
		_selectMark.SetActive(state == HeroUIConst.StateTypeCard.kSelectClickEnable);
		bool filled = state != HeroUIConst.StateTypeCard.kNoTeamCard;
		_heroName.gameObject.SetActive(filled);
		_heroLevel.gameObject.SetActive(filled);
		_heroEnchant.gameObject.SetActive(filled);
		_heroIcon.gameObject.SetActive(filled);
	}

	public void OnClick()
	{
		if (CancelCardCallBack != null)
		{
			if (_cardState == HeroUIConst.StateTypeCard.kNormal)
			{
				CancelCardCallBack();
			}
			return;
		}

		if (_heroData == null || HeroUIManager.Instance == null)
		{
			return;
		}

		switch (HeroUIManager.Instance.GetState())
		{
			case HeroUIConst.StateType.kStateTeam:
				HeroInven.Instance.ActiveHero = _heroData;
				HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateInfo);
				break;
			case HeroUIConst.StateType.kStateUP:
				HeroUIUP.Instance.OnClickSlot(this);
				break;
			case HeroUIConst.StateType.kStateMix:
				HeroUIMix.Instance.OnClickSlot(this);
				break;
		}
	}
}
