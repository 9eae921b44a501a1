/// <summary>
/// Explicit codes 0 to 8 plus 99; 9 to 98 are unnamed.
/// </summary>
public enum UpgradeTownObjectResult
{
	kSuccess					= 0,		// 성공
	kNotEnoughGold				= 1,		// 골드 부족
	kTxtDataError				= 2,		// 서버의 번역 오류
	kAreadyUpgrade				= 3,		// 이미 업그레이드가 되있는 상태
	kHeroCavalierMaxLevel		= 4,		// 기사 최대 레벨 도달
	kValueError					= 5,		// 1보다 작음
	kConstructionUpper			= 6,		// 던전 레벨 초과, 건물 최대 레벨 도달
	kLessMaterial				= 7,		// 건설물에 필요한 재료가 부족
	kHeroLevelMax				= 8,		// 영웅 레벨 초과
	kValueServerError			= 99,		// 서버오류
};
