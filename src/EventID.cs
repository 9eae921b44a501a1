/// <summary>
/// The server's events; kAdventureGold raises the gold of adventures. The lobby shows badges for them.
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
