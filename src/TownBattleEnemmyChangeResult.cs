/// <summary>
/// Only 0 is success; the two shortfalls are 1 and 2.
/// </summary>
public enum TownBattleEnemmyChangeResult
{
	kSuccess			= 0,		// 일반적으로 상대방 탐색 성공
	kNotEnoughGold		= 1,		// 골드 부족
	kNotEnoughGem		= 2,		// 젬 부족
}
