// Stand-in for the Unity engine: the running application; scene loads are handed to the start.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXEditor, WindowsPlayer, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; } = "";
        /// <summary>
        /// These answers are fixed here: always playing, never the editor, and an Android mobile
        /// build on a local network with version 1.0, whereas Unity reports the real platform,
        /// connection and bundle version.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemInfo.language; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string version { get { return "1.0"; } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }

        /// <summary>The folder PlayerPrefs and saved files go to: PERSISTENT_DATA_PATH, else the working folder.</summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory(); }
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.QuitRequested = true;
        }

        /// <summary>
        /// This only prints the URL here, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void LoadLevel(int index) { Engine.RequestLevel(Engine.SceneNames.Count > index ? Engine.SceneNames[index] : index.ToString()); }
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLevel(Engine.SceneNames.Count > index ? Engine.SceneNames[index] : index.ToString()); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLevel(name); }

        internal static void SetLoadedLevel(string name)
        {
            loadedLevelName = name;
            loadedLevel = Math.Max(0, Engine.SceneNames.IndexOf(name));
        }
    }
}
