// Stand-in for the Unity engine: the player loop that the start and the tests drive, frame by frame,
// and the inspector's part of placing a scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time that one frame advances.</summary>
        public const float FrameStep = 0.02f;

        /// <summary>How many blank elements an unset array field gets when an object is placed.</summary>
        public static int PlaceholderArrayLength = 4;

        /// <summary>Receives the name of the scene that Application.LoadLevel asks for; the start places it.</summary>
        public static Action<string> SceneLoader;
        public static readonly List<string> SceneNames = new List<string>();
        public static bool QuitRequested;
        public static int MainThreadId = Thread.CurrentThread.ManagedThreadId;

        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        /// <summary>Scene loads asked for, loaded in order, one at the end of each frame.</summary>
        static readonly Queue<KeyValuePair<string, AsyncOperation>> s_pendingLevels = new Queue<KeyValuePair<string, AsyncOperation>>();

        class InvokeEntry { public MonoBehaviour owner; public string name; public float at, rate; }

        /// <summary>Every object in the scene, active or not, in creation order.</summary>
        public static GameObject[] AllGameObjects() { return GameObject.s_all.ToArray(); }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) RunFrame(); }

        public static void RunSeconds(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - FrameStep * 0.5f) RunFrame();
        }

        public static void RunFrame()
        {
            MainThreadId = Thread.CurrentThread.ManagedThreadId;
            Time.Advance(FrameStep);
            // Coroutines waiting on WaitForFixedUpdate resume here, before this frame's
            // FixedUpdate calls, whereas Unity resumes them after FixedUpdate and the physics
            // step.
            ResumeWaiting(w => w is WaitForFixedUpdate);
            List<MonoBehaviour> scripts = LiveScripts();
            // Each awoken, active script gets FixedUpdate exactly once per frame, even before its
            // Start has run. Unity calls Start before a script's first FixedUpdate and runs
            // FixedUpdate on its own fixed timestep, zero or more times per frame.
            foreach (MonoBehaviour mb in scripts)
                if (mb.isActiveAndEnabled && !mb.m_destroyed && mb.m_awoken) Call(mb, "FixedUpdate", null, false);
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.m_started || mb.m_destroyed || !mb.isActiveAndEnabled || !mb.m_awoken) continue;
                mb.m_started = true;
                Call(mb, "Start", null, false);
            }
            foreach (MonoBehaviour mb in LiveScripts())
                if (mb.m_started && mb.isActiveAndEnabled && !mb.m_destroyed) Call(mb, "Update", null, false);
            RunInvokes();
            ResumeCoroutines(IsUpdateReady);
            foreach (MonoBehaviour mb in LiveScripts())
                if (mb.m_started && mb.isActiveAndEnabled && !mb.m_destroyed) Call(mb, "LateUpdate", null, false);
            ResumeWaiting(w => w is WaitForEndOfFrame);
            foreach (KeyValuePair<Object, float> d in s_destroys.ToArray())
            {
                if (d.Value > Time.time + FrameStep * 0.5f) continue;
                s_destroys.Remove(d);
                d.Key.DestroyNow();
            }
            if (s_pendingLevels.Count > 0) LoadPendingLevel();
            Input.EndFrame();
        }

        /// <summary>Destroys every object and clears time, input and schedules.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.s_all.ToArray())
                if (go.transform.parent == null) go.DestroyNow();
            s_coroutines.Clear();
            s_invokes.Clear();
            s_destroys.Clear();
            s_pendingLevels.Clear();
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
        }

        /// <summary>
        /// Places a scene object as a scene file would: its components get their unset serialized
        /// object fields filled with blank placeholders, then it is activated when asked.
        /// </summary>
        public static GameObject Place(string name, Transform parent, bool active, params Type[] components)
        {
            GameObject go = new GameObject(name);
            go.m_activeSelf = false;
            go.transform.SetParent(parent, false);
            foreach (Type t in components) go.AddComponent(t);
            // Unity's scene loading leaves an unassigned reference field null and an unset array
            // empty. Here, each public or SerializeField field of that kind, apart from readonly,
            // NonSerialized and HideInInspector ones, gets live objects instead. For example, an
            // empty Transform[] field named slots gets PlaceholderArrayLength (4) new children
            // named slots0 to slots3.
            foreach (Component c in go.m_components.ToArray())
                if (!(c is Transform)) FillPlaceholders(c, 0);
            if (active) go.SetActive(true);
            return go;
        }

        static void FillPlaceholders(Component c, int depth)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), true)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                    {
                        Array arr = f.GetValue(c) as Array;
                        if (arr != null && arr.Length > 0) continue;
                        arr = Array.CreateInstance(ft.GetElementType(), PlaceholderArrayLength);
                        for (int i = 0; i < arr.Length; i++)
                            arr.SetValue(Placeholder(ft.GetElementType(), f.Name + i, c.transform, depth), i);
                        f.SetValue(c, arr);
                    }
                    else if (typeof(Object).IsAssignableFrom(ft) && (Object)f.GetValue(c) == null)
                    {
                        Object p = Placeholder(ft, f.Name, c.transform, depth);
                        if (p != null) f.SetValue(c, p);
                    }
                }
            }
        }

        static Object Placeholder(Type type, string name, Transform parent, int depth)
        {
            if (type.IsAbstract) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // Component placeholders nest only two levels deep. A field of the placed object
                // gets one at depth 0, a field of that placeholder gets one at depth 1, and the
                // fields of that second placeholder stay null. Non-component assets with a
                // parameterless constructor are made at any depth.
                if (depth > 1) return null;
                GameObject go = new GameObject(name);
                go.transform.SetParent(parent, false);
                if (type == typeof(GameObject)) return go;
                if (type == typeof(Transform)) return go.transform;
                Component c = go.AddComponent(type);
                FillPlaceholders(c, depth + 1);
                return c;
            }
            if (type.GetConstructor(Type.EmptyTypes) == null) return null;
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }

        internal static Component CopyComponent(Component c)
        {
            Component copy = (Component)c.CloneShallow();
            if (copy is Behaviour b) { b.m_awoken = false; b.m_started = false; b.m_onEnabled = false; }
            return copy;
        }

        /// <summary>Points a copied component's references into the copy, and gives it lists of its own.</summary>
        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        // Only arrays of Object elements and generic lists get copies of their
                        // own. Other arrays, such as an int[], and plain class instances stay
                        // shared with the original, whereas Unity's Instantiate gives the clone
                        // separate copies of its serialized data.
                        Array copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && f.FieldType.IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in list)
                            copy.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        static List<MonoBehaviour> LiveScripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.s_all.ToArray())
                foreach (Component c in go.m_components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

        static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            string key = type.FullName + ":" + name + ":" + withArg;
            if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
            MethodInfo fallback = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == (withArg ? 1 : 0)) { found = m; break; }
                    if (n <= 1 && fallback == null) fallback = m;
                }
            }
            found = found ?? fallback;
            s_methods[key] = found;
            return found;
        }

        /// <summary>Calls a method by name as the engine does; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Call(Behaviour target, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, withArg);
            if (m == null) return false;
            object result = InvokeMethod(target, m, arg);
            if (result is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, name);
            return true;
        }

        internal static object Invoke(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, arg != null);
            return m == null ? null : InvokeMethod(target, m, arg);
        }

        static object InvokeMethod(object target, MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception: " + e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Console.WriteLine("LogError: Coroutine couldn't be started because the game object is inactive");
                c.m_done = true;
                return c;
            }
            s_coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (true)
            {
                bool more;
                try { more = c.m_routine.MoveNext(); }
                catch (Exception e) { Console.WriteLine("Exception: " + e); more = false; }
                if (!more || c.m_done)
                {
                    c.m_done = true;
                    s_coroutines.Remove(c);
                    return;
                }
                object y = c.m_routine.Current;
                c.m_frame = Time.frameCount;
                if (y is IEnumerator nested) y = StartCoroutine(c.m_owner, nested, null);
                if (y is Coroutine co && co.m_done) continue;
                if (y is WaitForSeconds w) c.m_resumeAt = Time.time + w.m_seconds;
                c.m_waitFor = y;
                return;
            }
        }

        static bool IsUpdateReady(Coroutine c)
        {
            object w = c.m_waitFor;
            if (w is WaitForEndOfFrame || w is WaitForFixedUpdate) return false;
            // The half-step tolerance lets a wait end up to about 0.01 s early.
            // WaitForSeconds(0.05) yielded at time 0.02 sets resumeAt to 0.07, and the frame at
            // 0.06 already passes the check of 0.06 against 0.06, whereas Unity resumes only once
            // the full time has passed.
            if (w is WaitForSeconds) return Time.time >= c.m_resumeAt - FrameStep * 0.5f;
            if (w is Coroutine co) return co.m_done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction y) return !y.keepWaiting;
            return c.m_frame < Time.frameCount;
        }

        static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
                if (!c.m_done && ready(c)) Step(c);
        }

        static void ResumeWaiting(Func<object, bool> waitsFor)
        {
            ResumeCoroutines((Coroutine c) => waitsFor(c.m_waitFor));
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
                if (c.m_owner == (object)owner && (match == null || match(c))) { c.m_done = true; s_coroutines.Remove(c); }
        }

        internal static void StopCoroutines(Behaviour owner, Predicate<Coroutine> match)
        {
            if (owner is MonoBehaviour mb) StopCoroutines(mb, match);
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            s_invokes.Add(new InvokeEntry { owner = owner, name = name, at = Time.time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            s_invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return s_invokes.Exists(i => i.owner == (object)owner && (name == null || i.name == name));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in s_invokes.ToArray())
            {
                if (i.at > Time.time + FrameStep * 0.5f || !s_invokes.Contains(i)) continue;
                if (i.owner.m_destroyed) { s_invokes.Remove(i); continue; }
                if (i.rate > 0) i.at += i.rate; else s_invokes.Remove(i);
                Call(i.owner, i.name, null, false);
            }
        }

        internal static void Forget(Behaviour b)
        {
            StopCoroutines(b, null);
            s_invokes.RemoveAll(i => i.owner == (object)b);
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            s_destroys.Add(new KeyValuePair<Object, float>(obj, at));
        }

        internal static AsyncOperation RequestLevel(string name)
        {
            AsyncOperation op = new AsyncOperation();
            s_pendingLevels.Enqueue(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        static void LoadPendingLevel()
        {
            KeyValuePair<string, AsyncOperation> level = s_pendingLevels.Dequeue();
            string name = level.Key;
            AsyncOperation op = level.Value;
            foreach (GameObject go in GameObject.s_all.ToArray())
                if (go.transform.parent == null && !go.m_dontDestroy) go.DestroyNow();
            Application.SetLoadedLevel(name);
            if (SceneLoader != null) SceneLoader(name);
            // A load finishes at the end of the frame in which it is dequeued, even when
            // allowSceneActivation is false, whereas Unity holds such a load at progress 0.9 until
            // activation is allowed.
            op.isDone = true;
        }
    }
}
