/// <summary>
/// Value 2 is unnamed; kAreayTownBattlePlaying is 3.
/// </summary>
public enum TownDailyBattleStartResult
{
	kSuccess					= 0,	// 시작 성공
	kNotEnoughPP				= 1,	// 플레이 포인트 부족
	kAreayTownBattlePlaying		= 3,	// 지역 방어전 진행중
};
