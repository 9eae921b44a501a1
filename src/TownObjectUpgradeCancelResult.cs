/// <summary>
/// Only 0 is success; kAlreadyCompleate is 1.
/// </summary>
public enum TownObjectUpgradeCancelResult
{
	kSuccess					= 0,		// 성공
	kAlreadyCompleate			= 1,		// 이미 완료됨
}
