// Replacement for NGUI: NGUITools (adding children, switching objects on and off, destroying) and NGUIText (markup).
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
    /// <summary>A new empty child of parent, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject("GameObject");
        if (parent != null) Attach(go, parent);
        return go;
    }

    /// <summary>A copy of prefab made a child of parent, at the parent's origin with no rotation and unit scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null) return AddChild(parent);
        GameObject go = Object.Instantiate(prefab, parent != null ? parent.transform : null);
        if (parent != null) Attach(go, parent);
        return go;
    }

    static void Attach(GameObject go, GameObject parent)
    {
        Transform t = go.transform;
        t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>
    /// Turns go on or off. Turning on a tree whose children are all off (as an old scene left it)
    /// turns the children on too, down the tree.
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state) Activate(go.transform);
        else go.SetActive(false);
    }

    static void Activate(Transform t)
    {
        bool anyOn = false;
        for (int i = 0; i < t.childCount; i++) anyOn |= t.GetChild(i).gameObject.activeSelf;
        if (!anyOn)
            for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i));
        t.gameObject.SetActive(true);
    }

    /// <summary>Turns only go itself on or off.</summary>
    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }
}

public static class NGUIText
{
    static readonly Regex s_symbols = new Regex(
        @"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|/?url(?:=[^\]]*)?)\]");

    /// <summary>The text without its markup: colour codes [rrggbb], [-], [b], [i], [u], [s], [c], [sub], [sup], [url=...].</summary>
    public static string StripSymbols(string text)
    {
        return text == null ? null : s_symbols.Replace(text, "");
    }
}
