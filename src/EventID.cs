/// <summary>
/// The events whose badges the lobby shows.
/// </summary>
public enum EventID
{
    kTownBattleBonusGold = 1,
    kTownBattleBonusMeteriel,
    kAdventureAccountExp,
    kAdventureGold,
    kAdventureHeroExp,
    kShopSale,
    kItemGachaUp,
    kHeroGachaUp,
    kMeterielGachaUp,
    kTargetHeroGachaUp,
    kHeroEnchantUp,
    kItemEnchantUp,
}
