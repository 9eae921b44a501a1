/// <summary>
/// kEnd is 6 here but 7 in TranscriptBossState, which adds kReady.
/// </summary>
public enum WorldBossState
{
	kIdle,
	kWaitLoading,
	kPlaying,
	kWarping,
	kBossAppear,		// 순진이 연출중
	kMonsterAppear,		// 땅바닥 나타나는 몬스터 연출중
	kEnd,
}
