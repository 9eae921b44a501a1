// Replacement for NGUI: the drawn elements (UIRect, UIWidget, UILabel, UISprite, UIAtlas) and their holders (UIPanel, UIRoot).
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>Opacity of this element, 0..1.</summary>
    public abstract float alpha { get; set; }
}

/// <summary>A rectangle of the screen with a size, a drawing order and a tint.</summary>
public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = Mathf.Clamp01(value); mColor = c; }
    }

    public int depth { get { return mDepth; } set { mDepth = value; } }
    public virtual int width { get { return mWidth; } set { mWidth = Math.Max(value, 2); } }
    public virtual int height { get { return mHeight; } set { mHeight = Math.Max(value, 2); } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
}

/// <summary>A line of text. Its size follows the text it prints.</summary>
public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    public int fontSize = 16;
    public bool applyGradient;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            Measure();
        }
    }

    /// <summary>Sizes the label to its printed text: half the font size a narrow character, the font size a wide one.</summary>
    void Measure()
    {
        string[] lines = NGUIText.StripSymbols(mText).Split('\n');
        float widest = 0f;
        foreach (string line in lines)
        {
            float w = 0f;
            foreach (char ch in line) w += ch < 0x2E80 ? fontSize * 0.5f : fontSize;
            widest = Math.Max(widest, w);
        }
        width = Mathf.RoundToInt(widest);
        height = fontSize * lines.Length;
    }
}

/// <summary>An image from an atlas, named by spriteName, optionally drawn only in part (fillAmount).</summary>
public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName = "";
    [SerializeField] float mFillAmount = 1f;
    [NonSerialized] UIAtlas mAtlas;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

/// <summary>A sheet of sprites; sprites name the one they draw from.</summary>
public class UIAtlas : MonoBehaviour
{
}

/// <summary>A group of widgets drawn together, with a clipping window that scroll views move through clipOffset.</summary>
public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    public int depth;
    public Vector2 clipOffset;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

/// <summary>The top of a UI layer: the object that its panels hang under.</summary>
public class UIRoot : MonoBehaviour
{
}
