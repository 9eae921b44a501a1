/// <summary>
/// Explicit values 0 through 5; only 0 is success.
/// </summary>
public enum PvpTeamStartResult
{
	kSuccess					= 0,
	kEnemyLocked				= 1,					// 상대방의 계정이 제제를 당함.
	kNotFindItem				= 2,					// 해당 아이템을 찾을 수 없음.
	kNotEnoughPlaypoint			= 3,					// 플레이 포인트가 충분하지 않다.
	kNoMatchPlayer				= 4,					// 매칭된 유저 없음 70급의 정보를 70 미만으로 공격시도
	kOverTime					= 5,
};
