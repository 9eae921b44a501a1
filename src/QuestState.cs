/// <summary>
/// Quest play phases, implicitly numbered from kIdle 0 through kEnd 5.
/// </summary>
public enum QuestState
{
    kIdle,
    kWaitLoading,
    kPlaying,
    kWarping,
    kBossAppear,
    kEnd,

}
