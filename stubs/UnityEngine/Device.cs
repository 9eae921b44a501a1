// Stand-in for the Unity engine: the device (Screen, SystemInfo, system language, QualitySettings), fixed to a phone-sized screen and this machine.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }

        /// <summary>The language of this machine's UI culture (Application.systemLanguage).</summary>
        internal static SystemLanguage language
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ko": return SystemLanguage.Korean;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return SystemLanguage.Chinese;
                    default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>A stable id of this machine: the hex SHA-1 of its name.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    public static class QualitySettings
    {
        static int s_level;

        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int index) { s_level = index; }
    }

    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23 }
}
