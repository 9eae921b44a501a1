/// <summary>
/// kMax is 7, between kCastle 6 and kGate1 8; kGateMax is 12.
/// </summary>
public enum TownObjectTypeEnum
{
	kNone = 0,	// 없음
	kTree,		// 나무. 나무꾼
	kMine,		// 광산, 브로스
	kSkin,		// 가죽. 가죽공 바로스
	kMagic,		// 마법 상점, 마법상점 저스티스
	kForge,		// 대장간, 대장장이 저스티스
	kCastle,	// 왕실, 왕부
	kMax,		// 왕실 보다 큰 건설물 값 주의

	kGate1,	// 성문지대 1
	kGate2,	// 성문지대 2
	kGate3,	// 성문지대 3
	kGate4,	// 성문지대 4

	kGateMax,	// 성문지대 5
};
