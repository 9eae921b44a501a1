/// <summary>
/// Arena rank request scope: ALL is 0 and GROUP is 1, with NONE at -1 outside that range.
/// </summary>
public enum PvpArenaRequestRankType
{
	NONE		= -1,		// error
	ALL			= 0,
	GROUP 		= 1,
}
