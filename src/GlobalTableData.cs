/// <summary>
/// A row of the global settings table: a number setting in Note, a text setting in StringNote.
/// </summary>
public class GlobalTableData : TableInfo
{
    public int Note;
    public string StringNote;
}
