/// <summary>
/// Same numbers as PvpArenaRequestRankGrade, IRON 1 to GUARDIAN 10; converting between them needs a
/// cast.
/// </summary>
public enum PvpTeamRequestRankGrade
{
	NONE		= 0,
	IRON		= 1,		// 철
	BRONZE,					// 청동
	SILVER,					// 은
	GOLD,					// 금
	QUARTZ,					// 수정
	RUBY,					// 루비
	DIAMOND,				// 다이아몬드
	CHALLENGER,				// 챌랜져
	CHAMPION,				// 챔피언
	GUARDIAN,				// 수호자
}
