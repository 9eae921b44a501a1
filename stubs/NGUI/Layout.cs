// Replacement for NGUI: layout and scrolling (UITable, UIGrid, UIWrapContent, UIScrollView, UIDragScrollView, UIDraggableCamera, UIDragCamera, UIViewport).
using System;
using System.Collections.Generic;
using UnityEngine;

static class NGUILayout
{
    /// <summary>The children to lay out, in sibling order: all, or only the active ones.</summary>
    public static List<Transform> Children(Transform t, bool hideInactive)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
        }
        return list;
    }

    /// <summary>The children in layout order; sorting is 1 by name, 2 left to right, 3 top to bottom.</summary>
    public static List<Transform> Ordered(Transform t, bool hideInactive, int sorting)
    {
        List<Transform> list = Children(t, hideInactive);
        if (sorting == 1) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == 2) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == 3) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        return list;
    }

    /// <summary>Size of a child: the largest widget in its tree (a widgetless child has none).</summary>
    public static Vector2 Size(Transform t)
    {
        float w = 0f, h = 0f;
        foreach (UIWidget widget in t.GetComponentsInChildren<UIWidget>(true))
        {
            w = Math.Max(w, widget.width);
            h = Math.Max(h, widget.height);
        }
        return new Vector2(w, h);
    }
}

/// <summary>
/// Lays out its children in a table of `columns` columns (0: one row), each cell as large as the
/// largest child in its row and column plus padding on every side, going down (or up).
/// </summary>
public class UITable : MonoBehaviour
{
    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical }

    public int columns;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>The children that take part in the layout, in layout order.</summary>
    public List<Transform> GetChildList()
    {
        return NGUILayout.Ordered(transform, hideInactive, (int)sorting);
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : Math.Max(list.Count, 1);
        int rows = (list.Count + cols - 1) / cols;
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[Math.Max(rows, 1)];
        for (int i = 0; i < list.Count; i++)
        {
            Vector2 size = NGUILayout.Size(list[i]);
            colWidth[i % cols] = Math.Max(colWidth[i % cols], size.x);
            rowHeight[i / cols] = Math.Max(rowHeight[i / cols], size.y);
        }
        float sign = direction == Direction.Down ? -1f : 1f;
        for (int i = 0; i < list.Count; i++)
        {
            int col = i % cols, row = i / cols;
            float x = padding.x, y = padding.y;
            for (int c = 0; c < col; c++) x += colWidth[c] + padding.x * 2f;
            for (int r = 0; r < row; r++) y += rowHeight[r] + padding.y * 2f;
            Vector3 pos = list[i].localPosition;
            list[i].localPosition = new Vector3(x, sign * y, pos.z);
        }
    }
}

/// <summary>Lays out its children in fixed cells of cellWidth x cellHeight, maxPerLine to a line (0: one line).</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public List<Transform> GetChildList()
    {
        return NGUILayout.Ordered(transform, hideInactive, (int)sorting);
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int across = maxPerLine > 0 ? i / maxPerLine : 0;
            Vector3 pos = list[i].localPosition;
            list[i].localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * along, 0f - cellHeight * across, pos.z)
                : new Vector3(cellWidth * across, 0f - cellHeight * along, pos.z);
        }
    }
}

/// <summary>
/// A vertical list drawn with a few recycled rows: rows itemSize apart, and a row that scrolls more
/// than half the pool out of view moves to the other end, gets its new row number (0, -1, -2 ...
/// downwards) and is handed to onInitializeItem. Rows stay within minIndex..maxIndex unless the two are equal.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    [NonSerialized] List<Transform> mChildren = new List<Transform>();

    void Start()
    {
        ResetChildPositions();
        WrapContent(true);
    }

    void Update() { WrapContent(false); }

    /// <summary>Puts the rows back in order from the top, by name, itemSize apart.</summary>
    public void ResetChildPositions()
    {
        mChildren = NGUILayout.Ordered(transform, false, 1);
        for (int i = 0; i < mChildren.Count; i++)
        {
            Vector3 pos = mChildren[i].localPosition;
            mChildren[i].localPosition = new Vector3(pos.x, -i * itemSize, pos.z);
        }
    }

    /// <summary>Moves rows that left the view to the other end; with initAll every row is (re)initialized.</summary>
    public void WrapContent(bool initAll)
    {
        if (mChildren.Count == 0 || itemSize <= 0) return;
        UIPanel panel = GetComponentInParent<UIPanel>();
        // The view starts centred on the middle row; scrolling moves it with the panel's clipOffset.
        float center = (panel != null ? panel.clipOffset.y : 0f) - transform.localPosition.y
            - (mChildren.Count - 1) * itemSize * 0.5f;
        float extents = itemSize * mChildren.Count * 0.5f;
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            if (t == null) continue;
            Vector3 pos = t.localPosition;
            float distance = pos.y - center;
            float y = pos.y;
            if (distance < -extents) y += extents * 2f;
            else if (distance > extents) y -= extents * 2f;
            if (y == pos.y && !initAll) continue;
            int realIndex = Mathf.RoundToInt(y / itemSize);
            if (minIndex != maxIndex && (realIndex < minIndex || realIndex > maxIndex)) continue;
            t.localPosition = new Vector3(pos.x, y, pos.z);
            if (onInitializeItem != null) onInitializeItem(t.gameObject, i, realIndex);
        }
    }
}

/// <summary>
/// Content that scrolls inside its panel: moving it shifts the panel's clipOffset the other way.
/// It keeps drifting by currentMomentum (units a second, slowing down), and springs back to where it
/// started when restrictWithinPanel is on and it was dragged above its start.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public bool restrictWithinPanel = true;
    public float momentumAmount = 35f;
    [NonSerialized] public Vector3 currentMomentum = Vector3.zero;

    [NonSerialized] Vector3 mStart;
    [NonSerialized] bool mSpringing;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    void Awake() { mStart = transform.localPosition; }

    /// <summary>Scrolls the content by relative, moving the clipping window along with it.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }

    /// <summary>A drag of the content (from UIDragScrollView).</summary>
    public void Drag(Vector2 delta)
    {
        mSpringing = false;
        MoveRelative(new Vector3(delta.x, delta.y, 0f));
        currentMomentum = new Vector3(delta.x, delta.y, 0f) * momentumAmount;
    }

    /// <summary>Stops the spring back and any drift.</summary>
    public void DisableSpring()
    {
        mSpringing = false;
        currentMomentum = Vector3.zero;
    }

    void Update()
    {
        float dt = Time.deltaTime;
        if (currentMomentum.sqrMagnitude > 0.01f)
        {
            MoveRelative(currentMomentum * dt);
            currentMomentum = currentMomentum * Math.Max(0f, 1f - 9f * dt);
            if (currentMomentum.sqrMagnitude <= 0.01f)
            {
                currentMomentum = Vector3.zero;
                mSpringing = restrictWithinPanel && transform.localPosition.y < mStart.y;
            }
        }
        else if (mSpringing)
        {
            Vector3 pos = transform.localPosition;
            Vector3 next = Vector3.Lerp(pos, new Vector3(pos.x, mStart.y, pos.z), 13f * dt);
            if (Math.Abs(next.y - mStart.y) < 0.5f) { next.y = mStart.y; mSpringing = false; }
            MoveRelative(next - pos);
        }
    }
}

/// <summary>Passes drags on this object to a scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void OnDrag(Vector2 delta)
    {
        if (enabled && scrollView != null) scrollView.Drag(delta);
    }
}

/// <summary>A camera that looks at a long list and moves against drags, scaled by scale.</summary>
public class UIDraggableCamera : MonoBehaviour
{
    public Vector2 scale = Vector2.one;

    public void Drag(Vector2 delta)
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x - delta.x * scale.x, pos.y - delta.y * scale.y, pos.z);
    }
}

/// <summary>Passes drags on this object to a draggable camera.</summary>
public class UIDragCamera : MonoBehaviour
{
    public UIDraggableCamera draggableCamera;

    void OnDrag(Vector2 delta)
    {
        if (enabled && draggableCamera != null) draggableCamera.Drag(delta);
    }
}

/// <summary>Names the camera whose picture a UI area shows.</summary>
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
}
