/// <summary>
/// IRON is 1 and each grade after adds one, ending at GUARDIAN 10.
/// </summary>
public enum PvpArenaRequestRankGrade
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
