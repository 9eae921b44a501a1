/// <summary>
/// The guild boss table, found by boss.
/// </summary>
public class TranScriptTable
{
    public static TranScriptTableData GetPropertyFromBossID(int bossID)
    {
        return Table<TranScriptTableData>.TableList.Find(data => data.BossID == bossID);
    }
}
