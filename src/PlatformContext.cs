using System.Collections.Generic;
using LitJson;
using PlatformSdk;

/// <summary>
/// The game's wrapper over the platform SDK: passes the game's calls on, hands each SDK answer to
/// the callback registered for it, and keeps the channel and account that the SDK reports.
/// </summary>
public class PlatformContext
{
    public delegate void Callback(PlatformStatus code, JsonData result);

    static PlatformContext _instance;

    public static PlatformContext Instance
    {
        get
        {
            if (_instance == null)
                _instance = new PlatformContext();
            return _instance;
        }
    }

    readonly Dictionary<string, Callback> _callbacks = new Dictionary<string, Callback>();

    public string ChannelName;
    public string ChannelSid;
    public int ChannelId;
    public int platformSubType;
    public bool IsDelayLogin;
    public string Account;
    public string Session;
    public string ExtraInfo;

    public string IMEI { get { return Sdk.Imei; } }
    public string MacAddress { get { return Sdk.MacAddress; } }
    public string OsName { get { return Sdk.OsName; } }

    public string GetstrOsVer() { return Sdk.OsVersion; }
    public string GetAdudid() { return Sdk.AdvertisingId; }

    /// <summary>Registers the game's callbacks and starts the SDK, which answers with InitCB.</summary>
    public void InitContext(Callback initCB, Callback destroyCB, Callback loginCB, Callback logoutCB,
        Callback buyProductCB, Callback requestOrderCB, Callback switchAccountCB, Callback registerGuestAccountCB)
    {
        _callbacks["init"] = initCB;
        _callbacks["destroy"] = destroyCB;
        _callbacks["login"] = loginCB;
        _callbacks["logout"] = logoutCB;
        _callbacks["pay"] = buyProductCB;
        _callbacks["order"] = requestOrderCB;
        _callbacks["switchAccount"] = switchAccountCB;
        _callbacks["registerGuest"] = registerGuestAccountCB;
        Sdk.Init(OnSdkAnswer);
    }

    /// <summary>The SDK's exit answer goes to this callback.</summary>
    public void ExitCallBack(Callback destroyCB)
    {
        _callbacks["destroy"] = destroyCB;
    }

    public void Login(int type)
    {
        Sdk.Login(type);
    }

    /// <summary>Pays for a product on the platform, which answers BuyProductCB.</summary>
    public void BuyProduct(string productId)
    {
        Sdk.Pay(productId);
    }

    public void SetDevilerUrl(string url)
    {
        Sdk.SetDeliverUrl(url);
    }

    public void SetGameInfo(string json)
    {
        Sdk.SubmitGameInfo(json);
    }

    void OnSdkAnswer(string evt, int code, string json)
    {
        JsonData result = JsonMapper.ToObject(json);
        if (code == Sdk.Success && evt == "init")
        {
            ChannelName = (string)result["channelName"];
            ChannelSid = (string)result["channelSid"];
            ChannelId = (int)result["channelId"];
            platformSubType = (int)result["platformSubType"];
            IsDelayLogin = (bool)result["delayLogin"];
        }
        else if (code == Sdk.Success && evt == "login")
        {
            Account = (string)result["account"];
            Session = (string)result["session"];
            ExtraInfo = (string)result["extraInfo"];
        }
        Callback cb;
        if (_callbacks.TryGetValue(evt, out cb) && cb != null)
            cb((PlatformStatus)code, result);
    }
}
