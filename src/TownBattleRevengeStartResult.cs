/// <summary>
/// kNotEnoughSource is 98; values 4 to 97 are unnamed.
/// </summary>
public enum TownBattleRevengeStartResult
{
	kSuccess					= 0,	// 리벤지 가능
	kRevenged					= 1,	// 이미 리벤지 했음
	kTargetUserConnecting		= 2,	// 대상이 플레이 중이다.
	kActiveProtection			= 3,	// 상대방의 액티브 프로텍트 발동 중
	kNotEnoughSource			= 98	// 소요 원정 권 감소
}
