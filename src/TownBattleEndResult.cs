/// <summary>
/// Town battle end outcomes: kSuccess 0, kFail 1, kInvalidSession 2, kHack 3.
/// </summary>
public enum TownBattleEndResult
{
	kSuccess,
	kFail,
	kInvalidSession,
	kHack,
}
