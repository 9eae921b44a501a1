/// <summary>
/// A row of ChatFilterTable: a word that names and chat may not hold.
/// </summary>
public class ChatFilterTableData : TableInfo
{
    public string FilterStr;
}
