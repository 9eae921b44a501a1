// Replacement for NGUI: the tappable controls (UIButtonColor, UIButton, UIButtonMessage, UIEventListener, UIToggle, UIInput, UIProgressBar, UISlider) and UICamera, which delivers taps.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Delivers touches as messages: a tap on an object is the message "OnClick" sent to it.</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>The UI camera that is enabled most recently.</summary>
    public static UICamera current;

    void OnEnable() { current = this; }
    void OnDisable() { if (current == this) current = null; }

    /// <summary>Sends funcName to every script of go, as a touch does; objects without a receiver are fine.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>Tints its widget by state: normal, hover, pressed or disabled.</summary>
public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    [NonSerialized] protected State mState = State.Normal;
    [NonSerialized] Color mDefaultColor;
    [NonSerialized] bool mHasDefault;

    public State state { get { return mState; } set { SetState(value, false); } }

    protected UIWidget widget { get { return GetComponent<UIWidget>(); } }

    /// <summary>The colour of the widget in the normal state.</summary>
    public Color defaultColor
    {
        get { CacheDefault(); return mDefaultColor; }
        set { mDefaultColor = value; mHasDefault = true; }
    }

    void CacheDefault()
    {
        if (mHasDefault) return;
        UIWidget w = widget;
        mDefaultColor = w != null ? w.color : Color.white;
        mHasDefault = true;
    }

    protected virtual void Awake() { CacheDefault(); }

    /// <summary>Enters the state and tints the widget for it (a tint is always immediate here).</summary>
    public virtual void SetState(State state, bool instant)
    {
        CacheDefault();
        mState = state;
        UIWidget w = widget;
        if (w == null) return;
        switch (state)
        {
            case State.Hover: w.color = hover; break;
            case State.Pressed: w.color = pressed; break;
            case State.Disabled: w.color = disabledColor; break;
            default: w.color = mDefaultColor; break;
        }
    }
}

/// <summary>A button: a tap runs onClick, and each state can show its own sprite.</summary>
public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] string mNormalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    UISprite sprite { get { return GetComponent<UISprite>(); } }

    /// <summary>The sprite shown in the normal state; setting it shows it at once when the button is normal.</summary>
    public string normalSprite
    {
        get
        {
            if (mNormalSprite == null && sprite != null) mNormalSprite = sprite.spriteName;
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            if (mState == State.Normal && sprite != null) sprite.spriteName = value;
        }
    }

    /// <summary>Whether taps get through: the script is enabled and its collider, if any, is on.</summary>
    public virtual bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        if (mNormalSprite == null && sprite != null) mNormalSprite = sprite.spriteName;
    }

    public override void SetState(State state, bool instant)
    {
        string before = normalSprite;
        base.SetState(state, instant);
        UISprite s = sprite;
        if (s == null) return;
        string name = state == State.Hover ? hoverSprite : state == State.Pressed ? pressedSprite
            : state == State.Disabled ? disabledSprite : before;
        if (!string.IsNullOrEmpty(name)) s.spriteName = name;
        else if (before != null) s.spriteName = before;
    }

    /// <summary>A tap: runs onClick with current set to this button, unless a click is already running.</summary>
    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try { EventDelegate.Execute(onClick); }
            finally { current = null; }
        }
    }
}

/// <summary>On a tap, sends functionName to target (or to its own object when target is unset).</summary>
public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

    [NonSerialized] public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren;

    void OnClick()
    {
        if (trigger != Trigger.OnClick || string.IsNullOrEmpty(functionName) || !enabled) return;
        GameObject go = target != null ? target : gameObject;
        if (includeChildren) go.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>Lets code listen to taps on any object: UIEventListener.Get(go).onClick += handler.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    /// <summary>The listener of go, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>An on/off switch. Toggles that share a group number are exclusive: turning one on turns the others off.</summary>
public class UIToggle : MonoBehaviour
{
    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [NonSerialized] bool mIsActive;
    [NonSerialized] bool mSet;

    public bool value
    {
        get { return mSet ? mIsActive : startsActive; }
        set { Set(value); }
    }

    void Start()
    {
        if (!mSet) Set(startsActive, false);
    }

    void OnClick()
    {
        if (!enabled) return;
        if (value && group != 0 && !optionCanBeNone) return;
        value = !value;
    }

    void Set(bool state, bool notify = true)
    {
        bool was = value;
        mSet = true;
        mIsActive = state;
        if (state && group != 0)
        {
            foreach (UIToggle other in FindObjectsOfType<UIToggle>())
                if (other != this && other.group == group && other.value) other.Set(false, notify);
        }
        if (!notify || was == state) return;
        UIToggle prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = prev; }
    }
}

/// <summary>A text field: value is the typed text, shown on its label, which shows defaultText while the field is empty.</summary>
public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onChange is running.</summary>
    public static UIInput current;

    [NonSerialized] public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue = "";
    [SerializeField] string mDefaultText;

    UILabel Label
    {
        get
        {
            if (label == null) label = GetComponentInChildren<UILabel>(true);
            return label;
        }
    }

    public string defaultText
    {
        get { if (mDefaultText == null) mDefaultText = Label != null ? Label.text : ""; return mDefaultText; }
        set { mDefaultText = value; UpdateLabel(); }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mDefaultText == null) mDefaultText = defaultText;
            bool changed = value != mValue;
            mValue = value;
            UpdateLabel();
            if (!changed) return;
            UIInput prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }

    void UpdateLabel()
    {
        if (Label != null) Label.text = string.IsNullOrEmpty(mValue) ? defaultText : mValue;
    }

    /// <summary>Whether the input has the keyboard focus; false deselects it.</summary>
    public bool isSelected { get { return mSelected; } set { mSelected = value; } }

    [NonSerialized] bool mSelected;
}

/// <summary>A bar filled to value (0..1).</summary>
public class UIProgressBar : MonoBehaviour
{
    [SerializeField] protected float mValue = 1f;

    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

/// <summary>A progress bar that the player can also drag.</summary>
public class UISlider : UIProgressBar
{
}
