// Stand-in for the Unity engine: components, enabled behaviours and scripts.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject != null ? m_gameObject.name : base.name; } set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        [Obsolete]
        public bool active { get { return m_gameObject.activeInHierarchy; } set { m_gameObject.SetActive(value); } }

        [Obsolete]
        public Collider collider { get { return m_gameObject.GetComponent<Collider>(); } }

        public bool CompareTag(string t) { return m_gameObject.CompareTag(t); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive = false) { return m_gameObject.GetComponentInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_gameObject.BroadcastMessage(methodName, value, options); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_gameObject.SendMessageUpwards(methodName, value, options); }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            if (this is Behaviour b)
            {
                if (m_gameObject.activeInHierarchy) b.Deactivate();
                b.Destroyed();
            }
            m_gameObject.m_components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        internal bool m_awoken, m_started, m_onEnabled;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_gameObject == null || !m_awoken || !m_gameObject.activeInHierarchy) return;
                if (value) { m_onEnabled = true; Engine.Call(this, "OnEnable", null, false); }
                else if (m_onEnabled) { m_onEnabled = false; Engine.Call(this, "OnDisable", null, false); }
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }

        internal void Activate()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                Engine.Call(this, "Awake", null, false);
                if (m_destroyed || !m_gameObject.activeInHierarchy) return;
            }
            if (m_enabled && !m_onEnabled)
            {
                m_onEnabled = true;
                Engine.Call(this, "OnEnable", null, false);
            }
        }

        internal void Deactivate()
        {
            if (m_onEnabled)
            {
                m_onEnabled = false;
                Engine.Call(this, "OnDisable", null, false);
            }
            Engine.StopCoroutines(this, null);
        }

        internal void Destroyed()
        {
            if (m_awoken) Engine.Call(this, "OnDestroy", null, false);
            Engine.Forget(this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            object result = Engine.Invoke(this, methodName, value);
            return result is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
        }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.m_routine == routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.m_methodName == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }

        /// <summary>
        /// This writes the bare message without the Log: prefix that Debug.Log adds here, whereas
        /// Unity's print is the same call as Debug.Log.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }
    }
}
