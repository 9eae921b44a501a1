/// <summary>
/// kReady shifts later values: kPlaying is 3 here but 2 in QuestState.
/// </summary>
public enum TranscriptBossState
{
	kIdle,
	kWaitLoading,
	kReady,
	kPlaying,
	kWarping,
	kBossAppear,	// 순진이 연출중
	kMonsterAppear,	// 땅바닥 나타나는 몬스터 연출중
	kEnd,

}
