// Stand-in for the platform SDK: init, sign-in with the account in Resources/PlatformSettings.json, and billing that always answers unpaid; every answer comes on a later frame, as from a device.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace PlatformSdk
{
    /// <summary>
    /// The SDK's calls. Each answer is (event, code, JSON) with the SDK's codes, which the game's
    /// PlatformStatus numbers: 0 success, 2 sign-in failed, 3 pay failed.
    /// </summary>
    public static class Sdk
    {
        public const int Success = 0;
        public const int LoginFail = 2;
        public const int PayFail = 3;

        static Action<string, int, string> s_listener;
        static string s_deliverUrl;

        /// <summary>This machine has no telephony and hides its network address from apps.</summary>
        public static string Imei { get { return null; } }
        public static string MacAddress { get { return null; } }
        public static string OsName { get { return Environment.OSVersion.Platform.ToString(); } }
        public static string OsVersion { get { return Environment.OSVersion.Version.ToString(); } }
        public static string AdvertisingId { get { return SystemInfo.deviceUniqueIdentifier; } }

        /// <summary>Answers "init" with the channel of the settings file.</summary>
        public static void Init(Action<string, int, string> listener)
        {
            s_listener = listener;
            JsonData settings = Settings();
            JsonData channel = new JsonData();
            foreach (string key in new[] { "channelName", "channelSid", "channelId", "platformSubType", "delayLogin" })
                channel[key] = settings[key];
            SdkPump.Post("init", Success, channel.ToJson());
        }

        /// <summary>
        /// Signs in (any login type) and answers "login" with the account of the settings file; with
        /// no account there, the sign-in fails.
        /// </summary>
        public static void Login(int type)
        {
            JsonData settings = Settings();
            JsonData account = new JsonData();
            foreach (string key in new[] { "account", "session", "extraInfo" })
                account[key] = settings[key];
            SdkPump.Post("login", ((string)account["account"]).Length > 0 ? Success : LoginFail, account.ToJson());
        }

        /// <summary>The address that the billing server notifies when a payment is delivered.</summary>
        public static void SetDeliverUrl(string url) { s_deliverUrl = url; }

        /// <summary>The SDK passes the game's role report on to the platform.</summary>
        public static void SubmitGameInfo(string json) { Console.WriteLine("platform: game info " + json); }

        /// <summary>Billing: nothing is ever paid here, so every purchase answers "pay" unpaid.</summary>
        public static void Pay(string productId)
        {
            JsonData order = new JsonData();
            order["productId"] = productId;
            order["deliverUrl"] = s_deliverUrl;
            SdkPump.Post("pay", PayFail, order.ToJson());
        }

        /// <summary>
        /// An answer that the device gives on its own (logout, account switch, exit), delivered on
        /// the next frame; a paid purchase is refused, as billing never pays here.
        /// </summary>
        public static void DeviceAnswer(string evt, int code, string json)
        {
            if (evt == "pay" && code == Success)
                throw new InvalidOperationException("billing never answers paid");
            SdkPump.Post(evt, code, string.IsNullOrEmpty(json) ? "{}" : json);
        }

        internal static void Deliver(string evt, int code, string json)
        {
            if (s_listener != null) s_listener(evt, code, json);
        }

        static JsonData Settings()
        {
            TextAsset asset = Resources.Load("PlatformSettings") as TextAsset;
            if (asset == null) throw new InvalidOperationException("No Resources/PlatformSettings.json");
            return JsonMapper.ToObject(asset.text);
        }
    }

    /// <summary>
    /// The device side: queues the SDK's answers and hands them to the game on a later frame, from a
    /// hidden object that lives across scene loads.
    /// </summary>
    public class SdkPump : MonoBehaviour
    {
        struct Message { public int frame; public string evt; public int code; public string json; }

        static SdkPump s_pump;
        static readonly Queue<Message> s_queue = new Queue<Message>();

        internal static void Post(string evt, int code, string json)
        {
            if (s_pump == null)
            {
                s_queue.Clear();
                GameObject go = new GameObject("PlatformSdk");
                DontDestroyOnLoad(go);
                s_pump = go.AddComponent<SdkPump>();
            }
            s_queue.Enqueue(new Message { frame = Time.frameCount, evt = evt, code = code, json = json });
        }

        void Update()
        {
            while (s_queue.Count > 0 && s_queue.Peek().frame < Time.frameCount)
            {
                Message m = s_queue.Dequeue();
                Sdk.Deliver(m.evt, m.code, m.json);
            }
        }
    }
}
