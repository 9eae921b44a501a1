// Replacement for NGUI: tweens (UITweener, TweenPosition, TweenScale) that advance with the frames and fire onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a value from `from` to `to` over duration seconds of game time after delay seconds, shaped
/// by animationCurve. Once: stops (disables itself) at the end and runs onFinished; Loop: starts over;
/// PingPong: turns around at each end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    /// <summary>The tweener whose onFinished is running.</summary>
    public static UITweener current;

    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [NonSerialized] float mFactor;
    [NonSerialized] float mDirection = 1f;
    [NonSerialized] bool mStarted;
    [NonSerialized] float mDelayLeft;

    /// <summary>How far along the tween is, 0..1.</summary>
    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    void Update()
    {
        float dt = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f) return;
            dt = -mDelayLeft;
            mDelayLeft = 0f;
        }
        float step = duration > 0f ? dt / duration : 1f;
        mFactor += step * mDirection;
        bool finished = false;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= (float)Math.Floor(mFactor);
            else if (mFactor < 0f) mFactor += (float)Math.Ceiling(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1f; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1f; }
        }
        else if (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            finished = true;
        }
        Sample(mFactor, finished);
        if (finished) Finish();
    }

    /// <summary>Stops the tween and runs onFinished with current set to it.</summary>
    void Finish()
    {
        enabled = false;
        UITweener prev = current;
        current = this;
        try { EventDelegate.Execute(onFinished); }
        finally { current = prev; }
    }

    /// <summary>Sets the value for the factor, through the curve.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float t = Mathf.Clamp01(factor);
        if (animationCurve != null) t = animationCurve.Evaluate(t);
        OnUpdate(t, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Runs the tween towards `to` (forward) or back towards `from`, from where it is now.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        if (forward ? mFactor >= 1f : mFactor <= 0f) mFactor = forward ? 0f : 1f;
        enabled = true;
    }

    /// <summary>Puts the tween back at its start (from, or to when it plays in reverse), delay included.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>Starts a Once tween of T on go from its present value, adding T when go has none.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    /// <summary>A zero duration ends at once: the end value is set and onFinished runs now.</summary>
    protected void FinishIfInstant()
    {
        if (duration > 0f) return;
        mFactor = 1f;
        Sample(1f, true);
        Finish();
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        comp.FinishIfInstant();
        return comp;
    }
}
