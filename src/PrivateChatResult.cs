/// <summary>
/// Private chat outcome with implicit values: kSuccess is 0 and kInvalidError is 1.
/// </summary>
public enum PrivateChatResult
{
	kSuccess,
	kInvalidError,
}
