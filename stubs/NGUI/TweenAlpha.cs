// Stand-in for the UI library (NGUI): TweenAlpha, fades the alpha of the widget or panel on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect target { get { foreach (UIRect r in GetComponents<UIRect>()) return r; return null; } }

    public float value
    {
        get { UIRect r = target; return r != null ? r.alpha : 1f; }
        set { UIRect r = target; if (r != null) r.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
    protected override void SetStartAndEndToCurrentValue() { from = to = value; }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        return comp;
    }
}
