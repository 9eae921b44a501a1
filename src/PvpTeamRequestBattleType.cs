/// <summary>
/// NONE is -1, so default(PvpTeamRequestBattleType) is TEAM, not NONE.
/// </summary>
public enum PvpTeamRequestBattleType
{
	NONE		= -1,		// error
	TEAM		= 0,		// 팀전
	ARENA 		= 1,		// 아레나전
}
