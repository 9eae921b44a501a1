using UnityEngine;

/// <summary>
/// The fusion panel: the active hero is the base, a card tapped in the hero list the material.
/// Stage 0 picks, stage 2 shows the hero the fusion made.
/// </summary>
public class HeroUIMix : MonoBehaviour
{
	public static HeroUIMix Instance;

	public HeroUISlotHero _baseCard;
	public HeroUISlotHero _materialCard;
	public HeroUISlotHero _resultCard;
	public UIButton _mixButton;

	void Awake()
	{
		Instance = this;
	}

	public void SetupStage(short stageNum)
	{
		if (stageNum == 0)
		{
			_baseCard.Setup(HeroInven.Instance.ActiveHero);
			_materialCard._heroData = null;
			_materialCard.ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
			_mixButton.isEnabled = false;
		}
		else if (stageNum == 2)
		{
			// The next pick starts afresh: the new hero as the base, no material.
			SetupStage(0);
			_resultCard.Setup(HeroInven.Instance.ActiveHero);
			// The list loses the two heroes the mix took and gains the one it made.
			HeroUIShare.Instance.Setup();
		}
	}

	/// <summary>A list card other than the base becomes the material.</summary>
	public void OnClickSlot(HeroUISlotHero card)
	{
		if (card._heroData.uid != HeroInven.Instance.ActiveHero.uid)
		{
			_materialCard.Setup(card._heroData);
			_materialCard.ChangeState(HeroUIConst.StateTypeCard.kNormal);
			_mixButton.isEnabled = true;
		}
	}

	public void OnClickMix()
	{
		if (_materialCard._heroData != null)
		{
			HeroUIStateMix.Instance.Send_C2S_Hero_Mix(HeroInven.Instance.ActiveHero.uid, _materialCard._heroData.uid);
		}
	}
}
