/// <summary>
/// MaxAward is 2, the number of award kinds above; keep it last.
/// </summary>
public enum WorldBossAward
{
	DamageAward,	// 보스에게 가한 피해량에 따른 순위에 의한 강화 의지.
	KillAward,	// 실시간 무적 전우 순위에 따른 기록된 번호에 따른 특별 캐쉬 보상.
	MaxAward,
};
