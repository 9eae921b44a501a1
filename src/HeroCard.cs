using UnityEngine;

/// <summary>
/// A hero card of the inherit screen: its list's cards, and the main and assist slots. A tap on a
/// list card picks it as the assist hero.
/// </summary>
public class HeroCard : MonoBehaviour
{
	public HeroInfo Info;

	public UILabel _nameLabel;
	public UILabel _levelLabel;
	public UILabel _enchantLabel;

	public void UpdateCard(HeroInfo info)
	{
		Info = info;
		if (info != null)
		{
			_nameLabel.text = info.tableData.Name;
			SetLevel(info.level);
			SetEvolutionlevel(info.enchant);
		}
	}

	public void SetLevel(int level)
	{
		_levelLabel.text = "Lv." + level;
	}

	public void SetEvolutionlevel(int enchant)
	{
		_enchantLabel.text = "+" + enchant;
	}

	public void OnClick()
	{
		if (Info != null && HeroUIStateHerit.Instance != null)
		{
			HeroUIStateHerit.Instance.ClickCardHerit(this);
		}
	}
}
