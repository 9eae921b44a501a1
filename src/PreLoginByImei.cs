/// <summary>
/// The pre-login with a stored account and device id (PacketType.PreLoginByImei).
/// </summary>
public class PreLoginByImei
{
    public string strAccountId;
    public string strImei;
}
