/// <summary>
/// A shared singleton that exposes the first slang filter's rows, read through MyTable.Table on
/// first access.
/// </summary>
public class SlangFilter1Table
{
    static readonly SlangFilter1Table _instance = new SlangFilter1Table();

    public static SlangFilter1Table Instance { get { return _instance; } }

    public SlangFilter1TableData[] Table { get { return MyTable.Table<SlangFilter1TableData>.DataList; } }
}
