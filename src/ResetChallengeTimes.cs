/// <summary>
/// Reset outcome codes: success is 0, then insufficient diamond 1 and insufficient reset time 2.
/// </summary>
public enum ResetChallengeTimes
{
	KResetChallengeSuccess = 0,
	KNotEnoughDiamond,
	KNotEnoughResetTime
};
