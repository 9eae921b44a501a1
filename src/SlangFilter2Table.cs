/// <summary>
/// A shared singleton that exposes the second slang filter's rows, read through MyTable.Table on
/// first access.
/// </summary>
public class SlangFilter2Table
{
    static readonly SlangFilter2Table _instance = new SlangFilter2Table();

    public static SlangFilter2Table Instance { get { return _instance; } }

    public SlangFilter2TableData[] Table { get { return MyTable.Table<SlangFilter2TableData>.DataList; } }
}
