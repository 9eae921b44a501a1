/// <summary>
/// The result of a reply; 0 is success.
/// </summary>
public enum PacketErrorCode
{
    Success = 0,
}
