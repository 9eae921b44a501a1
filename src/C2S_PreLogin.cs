/// <summary>
/// The platform pre-login (PacketType.PreLoginByPlatform): the platform account and the device.
/// </summary>
public class C2S_PreLogin
{
    /// <summary>
    /// Every field is a plain public value filled one by one before sending, and strings left unset
    /// stay null.
    /// </summary>
    public string strChannel;
    public string strDeviceName;
    public string strImei;
    public string strDeviceMac;
    public string strOsName;
    public string strOsVer;
    public int nPayType;
    public string strPlatformAccId;
    public int nPlatformType;
    public int nPlatformSubType;
    public string strSessionId;
    public string strScreen;
    public string strOpenUDID;
    public string strADUDID;
    public string strAppUDID;
    public string strExtraData;
    public int country;
    public string strServerID;
}
