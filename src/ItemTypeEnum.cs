/// <summary>
/// What kind of item a table row is; a hero fragment names its hero in OptionPoint[0].
/// </summary>
public enum ItemTypeEnum
{
    kNone = 0,
    kInventory,
    kHeroFragment,
    kVip,
    kGatherCoin,
    kMonthJewel,
    kDiamond,
    kYearJewel,
    kWeekJewel,
}
