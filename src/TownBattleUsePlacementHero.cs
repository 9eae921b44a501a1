/// <summary>
/// Placement hero use outcome: kSuccess 0, kNotEnoughGem 1, kMaxUse 2.
/// </summary>
public enum TownBattleUsePlacementHero
{
	kSuccess,
	kNotEnoughGem,
	kMaxUse,
}
