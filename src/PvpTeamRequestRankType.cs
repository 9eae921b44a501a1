/// <summary>
/// Team rank request scope mirroring the arena one: NONE -1, ALL 0, GROUP 1.
/// </summary>
public enum PvpTeamRequestRankType
{
	NONE		= -1,		// error
	ALL			= 0,
	GROUP 		= 1,
}
