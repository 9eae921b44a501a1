/// <summary>
/// kTrialClearMax is 4; values 2 and 3 have no names.
/// </summary>
public enum TrialClearResult
{
	kTrialClearSuccess = 0,	// 클리어
	kTrialClearFail,		// 클리어 실패

	kTrialClearMax = 4
};
