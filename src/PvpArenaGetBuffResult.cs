/// <summary>
/// Arena buff pickup result; SUCCESS at 0 is its only declared value.
/// </summary>
public enum PvpArenaGetBuffResult
{
	SUCCESS		= 0,
}
