/// <summary>
/// A shared singleton that exposes the chat filter rows, read through MyTable.Table on first
/// access.
/// </summary>
public class ChatFilterTable
{
    static readonly ChatFilterTable _instance = new ChatFilterTable();

    public static ChatFilterTable Instance { get { return _instance; } }

    public ChatFilterTableData[] Table { get { return MyTable.Table<ChatFilterTableData>.DataList; } }
}
