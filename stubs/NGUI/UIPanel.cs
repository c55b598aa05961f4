// Stand-in for the UI library (NGUI): UIPanel, the container that orders, fades and clips the widgets below it.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    /// <summary>Every enabled panel.</summary>
    public static List<UIPanel> list = new List<UIPanel>();

    public List<UIDrawCall> drawCalls = new List<UIDrawCall>();

    float mAlpha = 1f;
    int mDepth;
    int mSortingOrder;
    public int startingRenderQueue = 3000;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    Vector2 mClipOffset = Vector2.zero;
    /// <summary>Clip region: centre x, y and size x, y in the panel's space.</summary>
    public Vector4 baseClipRegion = Vector4.zero;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void OnDestroy() { list.Remove(this); }

    /// <summary>The clipped area's size, or the screen's when the panel does not clip.</summary>
    public Vector2 GetViewSize()
    {
        if (clipping != UIDrawCall.Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return NGUITools.screenSize;
    }

    public override Vector3[] localCorners
    {
        get
        {
            if (clipping == UIDrawCall.Clipping.None)
            {
                Vector2 s = NGUITools.screenSize;
                return new Vector3[] { new Vector3(-s.x / 2, -s.y / 2), new Vector3(-s.x / 2, s.y / 2), new Vector3(s.x / 2, s.y / 2), new Vector3(s.x / 2, -s.y / 2) };
            }
            float cx = baseClipRegion.x + mClipOffset.x, cy = baseClipRegion.y + mClipOffset.y;
            float hx = baseClipRegion.z / 2, hy = baseClipRegion.w / 2;
            return new Vector3[] { new Vector3(cx - hx, cy - hy), new Vector3(cx - hx, cy + hy), new Vector3(cx + hx, cy + hy), new Vector3(cx + hx, cy - hy) };
        }
    }

    /// <summary>Whether any part of the widget lies inside the panel's clip region.</summary>
    public bool IsVisible(UIWidget w)
    {
        if (w == null) return false;
        if (!w.gameObject.activeInHierarchy || w.alpha < 0.001f) return false;
        if (clipping == UIDrawCall.Clipping.None || clipping == UIDrawCall.Clipping.ConstrainButDontClip) return true;
        Vector3[] wc = w.worldCorners;
        Vector3[] pc = localCorners;
        float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
        for (int i = 0; i < 4; ++i)
        {
            Vector3 p = transform.InverseTransformPoint(wc[i]);
            minX = Mathf.Min(minX, p.x); maxX = Mathf.Max(maxX, p.x);
            minY = Mathf.Min(minY, p.y); maxY = Mathf.Max(maxY, p.y);
        }
        return maxX >= pc[0].x && minX <= pc[2].x && maxY >= pc[0].y && minY <= pc[2].y;
    }

    /// <summary>Rebuilds the draw calls; nothing is drawn, so there is nothing to rebuild.</summary>
    public void Refresh() { }
}
