/// <summary>
/// Value 2 is unnamed; kNotFoundEnemy is 3, not 2.
/// </summary>
public enum TownBattleStartResult
{
	kSuccess					= 0,
	kNotEnoughPP				= 1,		// 요구수량이 부족
	kNotFoundEnemy				= 3,		// 적을 찾을 수 없음.
};
