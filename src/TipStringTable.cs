/// <summary>
/// The loading tips: Table holds every row, GetProperty finds one by ID.
/// </summary>
public class TipStringTable
{
    static TipStringTable _instance;

    public static TipStringTable Instance
    {
        get
        {
            if (_instance == null)
                _instance = new TipStringTable();
            return _instance;
        }
    }

    public TipStringTableData[] Table
    {
        get { return Table<TipStringTableData>.DataList; }
    }

    public static TipStringTableData GetProperty(int id)
    {
        return Table<TipStringTableData>.GetProperty(id);
    }
}
