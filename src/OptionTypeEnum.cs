/// <summary>
/// Every member has an explicit value, 0 through 62 with no gaps, so existing numbers stay fixed
/// when kinds are added; a new kind takes 63.
/// </summary>
public enum OptionTypeEnum
{
	/// <summary>
	/// Zero is default(OptionTypeEnum), so an unset option reads as kNONE_OPTION.
	/// </summary>
	kNONE_OPTION				= 0,
	
	kATTACK_PLUS				= 1,                    // 공격력 추가
	kATTACK_RATE				= 2,                    // 공격력 %증가
	kDEFENCE_PLUS				= 3,                    // 방어력 추가
	kDEFENCE_RATE				= 4,                    // 방어력 %증가
	kDAMAGE_PLUS				= 5,                    // 가하는 피해량 추가
	kDAMAGE_RATE				= 6,                    // 가하는 피해량 %증가
	kGET_DAMAGE_PLUS			= 7,                    // 받는 피해량 추가
	kGET_DAMAGE_RATE			= 8,                    // 받는 피해량 %증가

	kMAX_HP_PLUS				= 9,                    // 최대 HP 추가
	kMAX_HP_RATE				= 10,                   // 최대 HP %증가

	kACCURACY_PLUS				= 11,                   // 명중률 추가
	kEVASION_PLUS				= 12,                   // 회피율 추가

	kCRITICAL_PLUS				= 13,                   // 치명타 추가
	kCRITICAL_DAMAGE_PLUS		= 14,                   // 치명타 데미지

	kRUN_SPEED_RATE				= 15,                   // 이동속도 %증가
	kATTACK_SPEED_RATE			= 16,                   // 공격속도 %증가

	kUNBEATABLE					= 17,                   // 무적
	kMEZ_IMMUNE					= 18,                   // 상태이상 면역

	/// <summary>
	/// kSTUN through kNOTATTACK occupy the consecutive values 19 to 26.
	/// </summary>
	kSTUN						= 19,                   // 경직
	kNOTMOVE					= 20,                   // 이동불가
	kKNOCKBACK					= 21,                   // 넉백(속도)
	kSUMMON						= 22,                   // 소환
	kRUSH						= 23,                   // 돌진
	kASSURE						= 24,                   // 도발
	kPull						= 25,                   // 당기기
	kNOTATTACK					= 26,                   // 공격 불가

	kADD_DAMAGE					= 27,                   // 추가 데미지

	kEXP_RATE					= 28,                   // 경험치 %증가
	kMONEY_RATE					= 29,                   // 돈획득 %증가

	kSKILL_COOLTIME_RATE		= 30,                   // 스킬 쿨타임 %증가

	kWAIT_RECOVERY_PLUS			= 31,                   // 대기시간 추가
	kWAIT_COOLTIME_RATE			= 32,                   // 대기시간 %감소

	kUP_RATE_PLUS				= 33,                   // 아이템 등급 추가
	kUP_MONEY_RATE				= 34,                   // 아이템 강화 비용 %감소
	kITEM_GIVE_TIME_RATE		= 35,                   // 제련 아이템 추가 지급 %

	/// <summary>
	/// The five element kinds occupy 36 to 40; kLIGHT and kDARK are 39 and 40.
	/// </summary>
	kFIRE						= 36,			// 속성 화
	kWATER 						= 37,			// 속성 수
	kTREE 						= 38, 			// 속성 목
	kLIGHT 						= 39,
	kDARK 						= 40,

	kPLUNDER_SPEED				= 41, 		// 약탈속도
	kINVENTORY					= 42, 		// 인벤토리 크기

	kSHIELD						= 43,		// 광역 버프

	kNOT_FIGHT					= 44,		// 전투 불가

	kHERO_FRAGMENT				= 45,		// 영웅 조각

	kEXP_PLUS		        	= 46,		// EXP 추가경험치

	kEXP_ADD		        	= 47,		// EXP 획득량
	
	kKEY_ADD		        	= 48,		// 키 획득량
	
	kGIFT_Acquire				= 49,		// 연간 정액권 지급 량 증가
	kGIFT_Time					= 50,		// 연간 정액권 지급 일자 변경

	kWeek_Acquire				= 51,		// 21 박스 아이템 획득량 증가

	/// <summary>
	/// The HP-conditioned kinds run 52 to 56, kHP_RATE_ATK through kHP_RATE_CRITICAL.
	/// </summary>
	kHP_RATE_ATK				= 52,  // HP쥼 공격력+20% -> 체력 + 20% 버프

	kHP_RATE_DEFENCE			= 53,	 // HP감소 시 방어력 +20%

	kHP_RATE_ATK_SPPED			= 54,	 // HP쥼 공속 증가

	kHP_RATE_EVASION			= 55,  // HP쥼 회피율 증가

	kHP_RATE_CRITICAL			= 56,  // HP감소 시 치명 확률 증가

	kCOUNTERATTACK				= 57,  // 반격 : 일부 데미지에 대해 대미지를 반사, 반사대미지는 방어력 무시

	kAutotomy					= 58,	// 폭발 버프 : 폭발로 매우 강한 되갚음 공격.

	kSUCK_BLOOD					= 59,

	kTaunt						= 60,	// 도발 버프 : 아군 대상, 적 디버프

	kObsolete					= 61,	// 방해 버프 : 아군 디버프, 적 대상

	kLowHPRecoverHp				= 62,
};
