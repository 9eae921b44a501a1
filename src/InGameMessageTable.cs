public class InGameMessageTable
{
    /// <summary>
    /// The text of the key (the tables hold one language, English); empty when the key is missing.
    /// </summary>
    public static string GetPropertyFromLanguage(string key)
    {
        InGameMessageTableData data = Table<InGameMessageTableData>.GetProperty(key);
        return data == null || data.Text == null ? string.Empty : data.Text;
    }
}
