// Stand-in for the Unity engine: Resources.Load from the output folder's Resources/, text assets, and blank placeholders for missing art.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_textExtensions = { ".json", ".txt", ".xml", ".bytes" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        /// <summary>
        /// A text file Resources/&lt;path&gt;.json|.txt|.xml|.bytes under the output folder loads as a TextAsset.
        /// A missing TextAsset is null; any other asset (prefab, texture, ...) is art that is not here,
        /// so it loads as a blank placeholder of the asked type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string baseName = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                foreach (string ext in s_textExtensions)
                    if (File.Exists(baseName + ext))
                        return new TextAsset(File.ReadAllBytes(baseName + ext)) { name = Path.GetFileName(path) };
                if (systemTypeInstance == typeof(TextAsset)) return null;
            }
            return Placeholder(Path.GetFileName(path), systemTypeInstance);
        }

        /// <summary>Nothing is held between loads, so there is nothing left to unload.</summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        /// <summary>A blank asset: a prefab (an object outside the scene, its components not yet awoken) or a plain object.</summary>
        static Object Placeholder(string name, Type type)
        {
            if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = new GameObject(name);
                GameObject.s_all.Remove(prefab);
                if (!typeof(Component).IsAssignableFrom(type)) return prefab;
                if (type == typeof(Transform)) return prefab.transform;
                prefab.m_activeSelf = false;
                Component c = prefab.AddComponent(type);
                prefab.m_activeSelf = true;
                return c;
            }
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_bytes;

        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }

        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_bytes).TrimStart('\uFEFF'); } }
        public override string ToString() { return text; }
    }

    public class Font : Object { }
}
