/// <summary>
/// Hero lookup outcome: 0 for success, 1 when the user UID is not found.
/// </summary>
public enum TownBattleSomeoneHeroResult
{
	kSuccess				= 0,
	kNotFoundUserUID		= 1,
};
