/// <summary>
/// Town battle phases from kIdle 0 to kEnd 5, with kPause at 4.
/// </summary>
public enum TownBattleState
{
	kIdle,
	kWaitLoading,
	kWaitStart,
	kPlaying,
	kPause,
	kEnd,
}
