/// <summary>
/// The VIP table, found by grade.
/// </summary>
public class VipTable
{
    public static VipTableData GetPropertyFromGrade(int grade)
    {
        return Table<VipTableData>.TableList.Find(data => data.Grade == grade);
    }
}
