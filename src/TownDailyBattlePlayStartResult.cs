/// <summary>
/// kSuccess is 0; kNotEnoughPP 1 is the only failure named.
/// </summary>
public enum TownDailyBattlePlayStartResult
{
	kSuccess					= 0,
	kNotEnoughPP				= 1,		// 요구수량이 부족
};
