// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file (FilePath) that every change rewrites.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly object s_lock = new object();
        static string s_filePath;
        static Store s_store;

        /// <summary>The file the prefs live in; setting it makes the next access read that file.</summary>
        public static string FilePath
        {
            get
            {
                lock (s_lock)
                {
                    if (s_filePath == null)
                    {
                        string dir = string.IsNullOrEmpty(Application.persistentDataPath) ? Directory.GetCurrentDirectory() : Application.persistentDataPath;
                        s_filePath = Path.Combine(dir, "PlayerPrefs.json");
                    }
                    return s_filePath;
                }
            }
            set { lock (s_lock) { s_filePath = value; s_store = null; } }
        }

        static Store Data
        {
            get
            {
                if (s_store == null)
                {
                    string path = FilePath;
                    s_store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
                }
                return s_store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { lock (s_lock) { return Data.Ints.TryGetValue(key, out int v) ? v : defaultValue; } }
        public static float GetFloat(string key, float defaultValue = 0f) { lock (s_lock) { return Data.Floats.TryGetValue(key, out float v) ? v : defaultValue; } }
        public static string GetString(string key, string defaultValue = "") { lock (s_lock) { return Data.Strings.TryGetValue(key, out string v) ? v : defaultValue; } }

        /// <summary>
        /// Each setter, and DeleteKey, rewrites the whole file at once. Unity keeps changes in
        /// memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { lock (s_lock) { Remove(key); Data.Ints[key] = value; Save(); } }
        public static void SetFloat(string key, float value) { lock (s_lock) { Remove(key); Data.Floats[key] = value; Save(); } }
        public static void SetString(string key, string value) { lock (s_lock) { Remove(key); Data.Strings[key] = value; Save(); } }

        public static bool HasKey(string key)
        {
            lock (s_lock) { return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key); }
        }

        public static void DeleteKey(string key) { lock (s_lock) { Remove(key); Save(); } }
        public static void DeleteAll() { lock (s_lock) { s_store = new Store(); Save(); } }

        public static void Save()
        {
            lock (s_lock)
            {
                string path = FilePath;
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.WriteAllText(path, JsonSerializer.Serialize(Data));
            }
        }

        static void Remove(string key)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
        }
    }
}
