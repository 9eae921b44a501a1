/// <summary>
/// A row of InGameSystemMessage: the text shown for the row's Key.
/// </summary>
public class InGameSystemMessageData : TableInfo
{
    public string Text;
}
