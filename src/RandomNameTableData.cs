/// <summary>
/// A row of name parts for NameHelper: a male given name, a female given name and a surname.
/// </summary>
public class RandomNameTableData : TableInfo
{
    public string MaleName;
    public string FemaleName;
    public string Surname;
}
