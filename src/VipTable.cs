public class VipTable
{
    /// <summary>
    /// The row of that VIP grade; null when the table has none.
    /// </summary>
    public static VipTableData GetPropertyFromGrade(int grade)
    {
        return System.Array.Find(Table<VipTableData>.DataList, row => row.Grade == grade);
    }
}
