/// <summary>
/// What an item is (ItemTableData.ItemType).
/// </summary>
public enum ItemTypeEnum
{
    kNone,
    kHeroFragment,
    kInventory,
    kVip,
    kGatherCoin,
    kMonthJewel,
    kWeekJewel,
    kYearJewel,
    kDiamond,
}
