/// <summary>
/// A row of SlangFilter2Table: a word that names and chat may not hold.
/// </summary>
public class SlangFilter2TableData : TableInfo
{
    public string FilterStr;
}
