/// <summary>
/// A row of SlangFilter1Table: a word that names and chat may not hold.
/// </summary>
public class SlangFilter1TableData : TableInfo
{
    public string FilterStr;
}
