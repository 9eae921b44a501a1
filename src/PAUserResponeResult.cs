/// <summary>
/// Response outcome codes: 0 is kSuccess, 1 is a wait time, 2 is insufficient gems.
/// </summary>
public enum PAUserResponeResult
{
	kSuccess				= 0,
	kWaitTime				= 1,
	kNotEnoughGem			= 2,
};
