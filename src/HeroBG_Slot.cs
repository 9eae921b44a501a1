using UnityEngine;

/// <summary>
/// A hero's title plate: its name and level, or empty.
/// </summary>
public class HeroBG_Slot : MonoBehaviour
{
	public UILabel _nameLabel;
	public UILabel _levelLabel;

	public void SetHeroSlot(int id, int level)
	{
		_nameLabel.text = HeroTable.GetProperty(id).Name;
		_levelLabel.text = "Lv." + level;
	}

	public void EmptyHeroSlot()
	{
		_nameLabel.text = string.Empty;
		_levelLabel.text = string.Empty;
	}
}
