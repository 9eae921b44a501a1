/// <summary>
/// The activity types (the Activity_Info_Slot request's type and ActivityRewardTableData's
/// ActivityType) and each type's tab icon, indexed by type.
/// </summary>
public class ActivityUIConst
{
    public enum ActivityType
    {
        FirstRecharge,
        ConsumeRecharge,
        CumulativeRecharge,
        EveryDayRecharge,
        FreshMan,
        VipBag,
        VipSignReward,
        WeeklyCard,
        YearlyCard,
        FightLabel,
        VipReward,
    }

    public static readonly string[] TabSpriteName =
    {
        "activity_tab_first_recharge",
        "activity_tab_consume_recharge",
        "activity_tab_cumulative_recharge",
        "activity_tab_everyday_recharge",
        "activity_tab_fresh_man",
        "activity_tab_vip_bag",
        "activity_tab_vip_sign",
        "activity_tab_weekly_card",
        "activity_tab_yearly_card",
        "activity_tab_fight",
        "activity_tab_vip_reward",
    };
}
