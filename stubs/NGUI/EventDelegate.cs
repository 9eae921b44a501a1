// Replacement for NGUI: EventDelegate, a call to a script's method by name or to a callback, and lists of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;

    Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    /// <summary>True when there is something to call: a callback, or a live target with a method name.</summary>
    public bool isValid
    {
        get { return mCallback != null || (target != null && !string.IsNullOrEmpty(methodName)); }
    }

    /// <summary>Calls the callback, or the target's method with no arguments (an IEnumerator result runs as a coroutine).</summary>
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        MethodInfo m = FindMethod(target.GetType(), methodName);
        if (m == null)
        {
            Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()");
            return false;
        }
        object result;
        try { result = m.Invoke(target, null); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        IEnumerator routine = result as IEnumerator;
        if (routine != null) target.StartCoroutine(routine);
        return true;
    }

    static MethodInfo FindMethod(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            // Only methods without parameters are found here, while NGUI's EventDelegate can also
            // call methods that take parameters.
            MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                null, Type.EmptyTypes, null);
            if (m != null) return m;
        }
        return null;
    }

    bool Same(EventDelegate other)
    {
        if (other == null) return false;
        if (mCallback != null || other.mCallback != null) return mCallback == other.mCallback;
        return target == other.target && methodName == other.methodName;
    }

    public override string ToString()
    {
        if (mCallback != null) return mCallback.Method.Name;
        return target != null ? target.GetType().Name + "/" + methodName : "[delegate]";
    }

    /// <summary>Runs every delegate of the list; one-shot delegates are removed after they run.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del == null) { ++i; continue; }
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) list.RemoveAt(i);
            else ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        foreach (EventDelegate del in list)
            if (del != null && del.isValid) return true;
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        Set(list, del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
    {
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        return Add(list, del, oneShot);
    }

    /// <summary>Adds the delegate unless an equal one is already in the list, which is returned instead.</summary>
    public static EventDelegate Add(List<EventDelegate> list, EventDelegate del, bool oneShot = false)
    {
        if (list == null || del == null) return null;
        foreach (EventDelegate d in list)
            if (del.Same(d)) return d;
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return Remove(list, new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (!del.Same(list[i])) continue;
            list.RemoveAt(i);
            return true;
        }
        return false;
    }
}
