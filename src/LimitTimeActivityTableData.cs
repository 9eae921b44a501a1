/// <summary>
/// A time-limited activity: ToolTip is its group (1 boss, 2 hunting, 3 guild, 4 free battle),
/// ActivityTime "HH:MM-HH:MM", ActivityDay the day of the week (8 every day).
/// </summary>
public class LimitTimeActivityTableData : TableInfo
{
    public int Grade;
    public int ToolTip;
    public string ActivityTime;
    public string ActivityIcon;
    public string ActivityTip;
    public int ActivityDay;
}
