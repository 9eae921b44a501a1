/// <summary>
/// The account level table (Resources/Table/AccountLevelTableData.json).
/// </summary>
public class AccountLevelTable
{
    /// <summary>The row of the level; null when the table has none.</summary>
    public static AccountLevelTableData GetAccountLevelTableDataFromLevel(int level)
    {
        return System.Array.Find(Table<AccountLevelTableData>.DataList, row => row.Level == level);
    }
}
