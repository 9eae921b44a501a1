/// <summary>
/// The texts of a message box: its message and two values.
/// </summary>
public class TipMessage
{
    public string message;
    public string value1;
    public string value2;

    public TipMessage(string message, string value1, string value2)
    {
        this.message = message;
        this.value1 = value1;
        this.value2 = value2;
    }
}
