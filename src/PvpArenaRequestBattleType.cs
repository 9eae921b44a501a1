/// <summary>
/// NONE is -1, so default(PvpArenaRequestBattleType) is TEAM, not NONE.
/// </summary>
public enum PvpArenaRequestBattleType
{
	NONE		= -1,		// error
	TEAM		= 0,		// 팀전
	ARENA 		= 1,		// 아레나전
}
