/// <summary>
/// A row of the activity reward table: the activity's type and names, its notice, whether its rows
/// come from the server (ServeSend 1), its rewards (ItemLists with ItemCounts, HeroLists, read by
/// the same index) and, for a VIP bag, the old price (ConditionType2) and the gem price
/// (ConditionValue2).
/// </summary>
public class ActivityRewardTableData : TableInfo
{
    public ActivityUIConst.ActivityType ActivityType;
    public string Name;
    public string ActivityDescription;
    public string ActivityNotice;
    public int ServeSend;
    public int[] ItemLists = new int[0];
    public int[] ItemCounts = new int[0];
    public int[] HeroLists = new int[0];
    public int ConditionType2;
    public int ConditionValue2;
}
