/// <summary>
/// Explicit values 0 to 3; only 0 is success.
/// </summary>
public enum TownBattlePlayStartResult
{
	kSuccess					= 0,
	kNotEnoughPP				= 1,		// 요구수량이 부족
	kNotEnoughBuff				= 2,		// 버프 부족
	kNotEnoughGold				= 3,		// 골드 부족
	
};
