/// <summary>
/// A reply's result.
/// </summary>
public enum PACKETRESULT
{
    SUCCESS = 0,
}
