/// <summary>
/// Implicit values kChallengeStartSuccess 0 through kNotProtion 6.
/// </summary>
public enum TrialStartResult
{
	kChallengeStartSuccess = 0,		// 도전성공
	kTeamGradeLimit,				// 팀 등급 부족
	kNotEnoughTimes,				// 도전 횟수 부족
	kNotEnoughHero,					// 라운드 슬롯 천사내 영웅 수 부족
	kNotEnoughtChallengePoints,		// 도전 포인트 부족
	kInvalidChallengeID,			// 도전 아이콘
	kNotProtion,					// 포션이 없음
}
