/// <summary>
/// Implicit values: kSuccess 0 through kNoPlayRecord 4.
/// </summary>
public enum ResponseResult
{
	kSuccess,
	kRefuse,			// 거절
	kNotOnline,			// 오프라인 상태
	kNotEnoughPoint,	// 도전P 부족
	kNoPlayRecord,
}
