/// <summary>
/// The time-limited activities, found by grade.
/// </summary>
public class LimitTimeActivityTable
{
    public static LimitTimeActivityTableData GetPropertyFromGrade(int grade)
    {
        return System.Array.Find(Table<LimitTimeActivityTableData>.DataList, row => row.Grade == grade);
    }
}
