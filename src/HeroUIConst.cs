/// <summary>
/// The hero screen's states, the content it is opened for, and the card and status types its
/// panels share.
/// </summary>
public static class HeroUIConst
{
	/// <summary>HeroUIManager holds a state per value; kTeam is another name for kStateTeam.</summary>
	public enum StateType
	{
		kStateTeam = 0,
		kStateInfo,
		kStateUP,
		kStateMix,
		kStateRandomLv,
		kStateHerit,
		kStateAdv,
		kStatePvpTeam,
		kStatePvpArena,
		kStateTownBattle,
		kStateChallenge,
		kStateMagicTrial,
		kStateGuildTrial,
		kTeam = kStateTeam,
	}

	/// <summary>What the hero screen was opened for.</summary>
	public enum ContentType
	{
		kHero = 0,
		kAdv,
		kPvpTeam,
		kPvpArena,
		kTownBattle,
		kTownEquip,
		kGuildQuestReady,
		kGuildTrail,
	}

	/// <summary>Hero list tabs, by the table's HeroType.</summary>
	public enum HeroTabState
	{
		kPursuer = 3,
		kPursuerII = 4,
	}

	public enum ModelType
	{
		Hero = 0,
	}

	public enum StateTypeCard
	{
		kNormal = 0,
		kNoTeamCard,
		kSelectClickEnable,
	}

	public class HeroStatus
	{
		public float attack;
		public float defense;
		public float hp;
	}
}
