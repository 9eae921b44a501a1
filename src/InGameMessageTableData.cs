/// <summary>
/// A row of InGameMessageTable: the text shown for the row's Key.
/// </summary>
public class InGameMessageTableData : TableInfo
{
    public string Text;
}
