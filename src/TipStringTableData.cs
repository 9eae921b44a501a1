/// <summary>
/// A loading tip.
/// </summary>
public class TipStringTableData : TableInfo
{
    public string Text;
}
