public class GlobalTable
{
    /// <summary>
    /// The number setting of the key; 0 when the key is missing.
    /// </summary>
    public static int GetNote(string key)
    {
        GlobalTableData data = Table<GlobalTableData>.GetProperty(key);
        return data == null ? 0 : data.Note;
    }
}
