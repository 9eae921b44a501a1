/// <summary>
/// Join outcome codes: zero is kSuccess, and 1 to 3 name why joining did not succeed.
/// </summary>
public enum PAJoinResult
{
	kSuccess				= 0,
	kNotEnoughPlayPoint		= 1,
	kInFriendPlayTime		= 2,
	kNotRightTime			= 3,
};
