/// <summary>
/// Explicit values 0 to 17 without gaps; a new kind takes 18.
/// </summary>
public enum SkillType
{
	kNormalAttack	= 0,	// 일반 공격
	kBuff			= 1,	// 버프
	kDeBuff			= 2,	// 디버프
	kDot			= 3,	// 중독
	kStun			= 4,	// 스턴
	kNotMove		= 5,	// 이동불가
	kKnockBack		= 6,	// 넉백
	kReplay			= 7,	// 되갚음
	kSummon			= 8,	// 소환
	kHeal			= 9,	// 힐
	kRush			= 10,	// 돌진
	kPull			= 11,	// 당기기
	kAssure			= 12,	// 도발
	kAutotomy		= 13,	// 자폭
	kAutotoPeople	= 14,	// 범위 자폭
	kObsolete		= 15,	// 방해 버프(아군대상, 적 디버프)
	kHealAttack		= 16,   // 공격형 힐
	kLowHPRecoverHp = 17,	// 위기의 일격
	
};
