/// <summary>
/// Start outcome codes where 0 is kSuccess and 1 and 2 are failures.
/// </summary>
public enum PAStartResult
{
	kSuccess				= 0,
	kPvpRoomFull			= 1,
	kInvalidSession			= 2,
};
