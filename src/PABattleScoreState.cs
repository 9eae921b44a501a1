/// <summary>
/// Battle score events KILL, ASSIST and DIE are 1 to 3, with NONE as zero.
/// </summary>
public enum PABattleScoreState
{
	// 공통
	NONE		= 0,
	KILL		= 1,
	ASSIST		= 2,
	DIE			= 3,
};
