/// <summary>
/// List refresh outcome codes: kSuccess 0, then kNotEnoughGem 1, kAllClear 2, kNotReflesh 3.
/// </summary>
public enum TownDailyBattleListReflesh
{
	kSuccess = 0,
	kNotEnoughGem,
	kAllClear,
	kNotReflesh
};
