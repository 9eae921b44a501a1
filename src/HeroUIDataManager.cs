using UnityEngine;

/// <summary>
/// Works out a hero's stats from its table row: the base stats plus what each enchant level adds.
/// </summary>
public class HeroUIDataManager
{
	public static readonly HeroUIDataManager Instance = new HeroUIDataManager();

	public HeroUIConst.HeroStatus HeroStatus(HeroInfo hero)
	{
		return HeroStatusAfterEnchant(hero, 0);
	}

	/// <summary>The stats the hero would have with levelPlus more enchant levels; null without a table row.</summary>
	public HeroUIConst.HeroStatus HeroStatusAfterEnchant(HeroInfo hero, int levelPlus)
	{
		HeroTableData row = hero != null ? hero.tableData : null;
		if (row == null)
		{
			return null;
		}
		int enchant = hero.enchant + levelPlus;
		HeroUIConst.HeroStatus status = new HeroUIConst.HeroStatus();
		status.attack = row.Attack + row.EnchantAttack * enchant;
		status.defense = row.Defense + row.EnchantDefense * enchant;
		status.hp = row.HP + row.EnchantHP * enchant;
		return status;
	}
}
