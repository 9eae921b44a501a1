/// <summary>
/// Daily reward outcomes: 0 and 1 are both successes, and 2 means already claimed.
/// </summary>
public enum TownDailyBattleGetRewardResult
{
	kSuccess_Harf_Reward		= 0,
	kSuccess_AllClear_Reward	= 1,
	kAlreadyGetReward			= 2
}
