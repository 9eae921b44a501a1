public class TranScriptTable
{
    /// <summary>
    /// The row of that boss; null when none has it.
    /// </summary>
    public static TranScriptTableData GetPropertyFromBossID(int bossID)
    {
        return System.Array.Find(Table<TranScriptTableData>.DataList, row => row.BossID == bossID);
    }
}
