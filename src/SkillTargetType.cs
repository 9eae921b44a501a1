/// <summary>
/// Implicit values kEnemmy 0 through kPosition 5; kEnemmy is the default.
/// </summary>
public enum SkillTargetType
{
	kEnemmy,		// 몬스터
	kOwner,			// 주인 ( 유저 플레이어 )
	kParty,			// 영웅
	kPet,			// 펫, 강아지
	kSummon,		// 오우거, 기사, 궁수
	kPosition,
}
