/// <summary>
/// Base of every table row: the row's ID, and the Key that Table&lt;T&gt;.GetProperty(string) finds it by.
/// </summary>
public class TableInfo
{
    public int ID;
    public string Key;
}
