/*
 * Starts the pre-login stage and builds the packets sent to the server before a full login. Login
 * only sets up the platform callbacks through PlatformAction. UnSaveUserLogin sends a
 * PreLoginByPlatform packet with device, account, session and selected-server details.
 * OfficialLogin chooses between a key-based packet built from saved preferences and that platform
 * packet.
 */
using UnityEngine;
using LitJson;

public class PreLogin
{
    static PreLogin instance;

    public PreLogin()
    {

    }

    public static PreLogin GetInstance()
    {
        if (instance == null)
        {
            instance = new PreLogin();
        }
        return instance;
    }

    public void Login()
    {
        NativeDebug.LogError("调用登陆");
        ThirdPartyLogin();
    }
    
    public void ReLogin()
    {
    }

    void OfficialLogin()
    {
        string kakaoKey = GetKaKaoKey();
        string deviceID = GetDeviceID();

        // Both saved values must be non-empty for the key-based packet; if either one is missing,
        // the platform packet is sent instead.
        if (kakaoKey.Length > 0 && deviceID.Length > 0)
        {
            SaveUserLogin(kakaoKey, deviceID);
        }
        else
        {
            UnSaveUserLogin();
        }
    }

    void ThirdPartyLogin()
    {
        NativeDebug.LogError("调用第三方登陆");
        PlatformAction.GetInstance().InitPlatformContext();

    }


    public void UnSaveUserLogin()
    {
        // The selected server is recorded in RoleInfoManager before the packet is sent.
        RoleInfoManager.Instance().serverinfo = ServerManagerUI.instance.ServerItemInfo;
        NativeDebug.LogError("发送第三方登陆消息");
        C2S_PreLogin data = new C2S_PreLogin();
        CPacket packet = new CPacket();

        data.strChannel = PlatformContext.Instance.ChannelSid;
        data.strDeviceName = SystemInfo.deviceModel;
        data.strImei = PlatformContext.Instance.IMEI;
        // The IMEI and MAC fields fall back to Unity's deviceUniqueIdentifier when the platform
        // returns null, so neither field is sent as null.
        if (data.strImei == null)
        {
            data.strImei = SystemInfo.deviceUniqueIdentifier;
        }
        data.strDeviceMac = PlatformContext.Instance.MacAddress;
        if (data.strDeviceMac == null)
        {
            data.strDeviceMac = SystemInfo.deviceUniqueIdentifier;
        }
        data.strOsName = PlatformContext.Instance.OsName;
        // 平台运行具体版本
        data.strOsVer = PlatformContext.Instance.GetstrOsVer();
        data.nPayType = 0;

        data.strPlatformAccId = PlatformContext.Instance.Account;
        data.nPlatformType = PlatformContext.Instance.ChannelId;
        data.nPlatformSubType = PlatformContext.Instance.platformSubType;
        data.strSessionId = PlatformContext.Instance.Session;
        // The screen size is sent as width*height, for example "1920*1080".
        data.strScreen = Screen.width.ToString() + "*" + Screen.height.ToString();
        // The same GetAdudid value fills all three identifier fields.
        data.strOpenUDID = PlatformContext.Instance.GetAdudid();
        data.strADUDID = PlatformContext.Instance.GetAdudid();
        data.strAppUDID = PlatformContext.Instance.GetAdudid();
        data.strExtraData = PlatformContext.Instance.ExtraInfo;
        // Extra data is sent as an empty string rather than null.
        if (data.strExtraData == null)
        {
            data.strExtraData = string.Empty;
        }
        data.country = (int)CountryManager.GetCountry();
        data.strServerID = ServerManagerUI.instance.ServerItemInfo.serverID.ToString();
        packet.AddBsonPacket(data, PacketType.PreLoginByPlatform);

        ClientSocket.Instance.SendPacket(packet);
    }

    void SaveUserLogin(string kakaoKey, string deviceID)
    {
        // Repeats the caller's length check, so empty values send nothing.
        if (kakaoKey.Length > 0 && deviceID.Length > 0)
        {
            CPacket packet = new CPacket();
            PreLoginByImei data = new PreLoginByImei();

            data.strAccountId = kakaoKey;
            data.strImei = deviceID;

            packet.AddBsonPacket(data, PacketType.PreLoginByImei);

            ClientSocket.Instance.SendPacket(packet);

            // Unlike the platform packet path, this path shows the connecting indicator.
            ConnectUI.Instance.Show();
        }
    }

    string GetKaKaoKey()
    {
        // A missing key and an empty stored value both return string.Empty; GetDeviceID follows
        // the same rule.
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("KakaoKey")))
        {
            return PlayerPrefs.GetString("KakaoKey");
        }
        else
        {
            return string.Empty;
        }
    }


    string GetDeviceID()
    {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("DeviceID")))
        {
            return PlayerPrefs.GetString("DeviceID");
        }
        else
        {
            return string.Empty;
        }
    }

}
