// Stand-in for the UI library (NGUI): UITweener, the base of tweens: moves a value from `from` to `to` over `duration` seconds of engine time, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

    /// <summary>The tween whose onFinished handlers are running.</summary>
    public static UITweener current;

    public Method method = Method.Linear;
    /// <summary>When set, shapes the progress (0..1) into the amount of `to` applied.</summary>
    public AnimationCurve animationCurve;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;

    void Update()
    {
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
        Sample(mFactor, mFactor >= 1f);
        if (mFactor >= 1f)
        {
            enabled = false;
            UITweener prev = current;
            current = this;
            try { EventDelegate.Execute(onFinished); }
            finally { current = prev; }
        }
    }

    /// <summary>Applies the value at progress <paramref name="factor"/>.</summary>
    void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
        else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
        else if (method == Method.BounceIn) val = 1f - Bounce(1f - val);
        else if (method == Method.BounceOut) val = Bounce(val);
        if (animationCurve != null) val = animationCurve.Evaluate(val);
        OnUpdate(val, isFinished);
    }

    static float Bounce(float v)
    {
        if (v < 1f / 2.75f) return 7.5625f * v * v;
        if (v < 2f / 2.75f) { v -= 1.5f / 2.75f; return 7.5625f * v * v + 0.75f; }
        if (v < 2.5f / 2.75f) { v -= 2.25f / 2.75f; return 7.5625f * v * v + 0.9375f; }
        v -= 2.625f / 2.75f;
        return 7.5625f * v * v + 0.984375f;
    }

    /// <summary>Makes the callback the only finish handler.</summary>
    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

    /// <summary>Goes back to the start (the `from` value); the tween goes on from there while enabled.</summary>
    public void ResetToBeginning()
    {
        mFactor = 0f;
        Sample(0f, false);
    }

    /// <summary>Applies the value <paramref name="factor"/> of the way from `from` to `to`.</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Makes `from` and `to` the target's present value.</summary>
    protected abstract void SetStartAndEndToCurrentValue();

    /// <summary>Starts a tween of type T on the object (added on first use) lasting <paramref name="duration"/> seconds.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = null;
        foreach (T t in go.GetComponents<T>()) { comp = t; break; }
        if (comp == null)
        {
            comp = go.AddComponent<T>();
            comp.SetStartAndEndToCurrentValue();
        }
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }
}
