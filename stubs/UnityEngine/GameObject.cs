// Stand-in for the Unity engine: scene objects, their components, activation and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_dontDestroy;
        Transform m_transform;

        /// <summary>
        /// tag is a plain string with no list of defined tags, so any value can be set and
        /// compared. Unity instead throws when a tag that is not defined in its tag manager is
        /// assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            s_all.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf) return false;
                Transform p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        [Obsolete]
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        [Obsolete]
        public Camera camera { get { return GetComponent<Camera>(); } }

        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            List<GameObject> tree = new List<GameObject>();
            Collect(tree);
            List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
            m_activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i];
                bool now = g.activeInHierarchy;
                if (now == before[i] || g.m_destroyed) continue;
                if (now) g.OnActivated();
                else g.OnDeactivated();
            }
        }

        internal void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.Collect(list);
        }

        internal void OnActivated()
        {
            foreach (Component c in m_components.ToArray())
            {
                if (!activeInHierarchy) return;
                if (c is Behaviour b) b.Activate();
            }
        }

        internal void OnDeactivated()
        {
            foreach (Component c in m_components.ToArray())
                if (c is Behaviour b) b.Deactivate();
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            c.name = name;
            m_components.Add(c);
            // RequireComponent attributes on the added type are ignored in this stub, so no
            // required components are added. Unity adds them alongside the new component.
            if (c is Behaviour b && activeInHierarchy) b.Activate();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (c.GetType().Name == type && !c.m_destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
                if (c is T t && !c.m_destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(tree);
            foreach (GameObject g in tree)
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                Component c = g.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(tree);
            List<T> list = new List<T>();
            foreach (GameObject g in tree)
                if (includeInactive || g.activeInHierarchy) list.AddRange(g.GetComponents<T>());
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // This walk checks inactive objects as well. By default, Unity's GetComponentInParent
            // returns only components on active GameObjects.
            for (Transform t = m_transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>Calls the method on every script of this object; inactive objects get nothing.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                    received |= Engine.Call(mb, methodName, value, value != null);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine("LogError: SendMessage " + methodName + " has no receiver on " + name);
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored: every object in the tree is sent
            // DontRequireReceiver, so no error is printed when nothing receives the message. Unity
            // reports a missing receiver under RequireReceiver.
            List<GameObject> tree = new List<GameObject>();
            Collect(tree);
            foreach (GameObject g in tree) g.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored here as well, as in BroadcastMessage.
            for (Transform t = m_transform; t != null; t = t.parent)
                t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Finds an active object by name, or by a path of names from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject g in s_all)
                {
                    if (g.m_transform.parent != null || g.name != parts[0]) continue;
                    Transform t = g.m_transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject g in s_all)
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag just gives null in this stub. Unity throws a UnityException for a
            // tag that is not defined.
            foreach (GameObject g in s_all)
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return s_all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.DestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component c in m_components.ToArray())
            {
                if (c is Behaviour b) { if (wasActive) b.Deactivate(); b.Destroyed(); }
                c.m_destroyed = true;
            }
            m_destroyed = true;
            m_transform.SetParent(null);
            s_all.Remove(this);
        }

        /// <summary>Copies this object and its children; fields that point inside the copy are pointed at the copy.</summary>
        internal GameObject Clone(Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(map);
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Engine.Remap(c, map);
            copy.name = name + "(Clone)";
            copy.m_transform.SetParent(parent, false);
            copy.m_activeSelf = false;
            if (m_activeSelf) copy.SetActive(true);
            return copy;
        }

        GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            copy.m_activeSelf = false;
            copy.tag = tag;
            copy.layer = layer;
            map[this] = copy;
            map[m_transform] = copy.m_transform;
            copy.m_transform.localPosition = m_transform.localPosition;
            copy.m_transform.localRotation = m_transform.localRotation;
            copy.m_transform.localScale = m_transform.localScale;
            foreach (Component c in m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component cc = Engine.CopyComponent(c);
                cc.m_gameObject = copy;
                copy.m_components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in m_transform.m_children)
            {
                GameObject cg = child.gameObject.CloneTree(map);
                cg.m_transform.SetParent(copy.m_transform, false);
                cg.m_activeSelf = child.gameObject.m_activeSelf;
            }
            return copy;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
