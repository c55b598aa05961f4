// Stand-in for the UI library (NGUI): UIWidget, a drawable rectangle holding colour, size, depth and pivot.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public delegate void OnRenderCallback(Material mat);
    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols);

    /// <summary>Raised when the widget's draw call renders; nothing is drawn here, so it is only held.</summary>
    public OnRenderCallback onRender;
    public OnPostFillCallback onPostFill;

    public UIGeometry geometry = new UIGeometry();

    protected Color mColor = Color.white;
    protected int mDepth;
    protected int mWidth = 100;
    protected int mHeight = 100;
    protected Pivot mPivot = Pivot.Center;
    protected Material mMaterial;
    protected bool mGray;
    UIPanel mPanel;

    public virtual Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public int depth { get { return mDepth; } set { mDepth = value; } }
    public virtual int width { get { return mWidth; } set { mWidth = value < 2 ? 2 : value; } }
    public virtual int height { get { return mHeight; } set { mHeight = value < 2 ? 2 : value; } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }
    public virtual Pivot pivot { get { return mPivot; } set { mPivot = value; } }

    public virtual Material material { get { return mMaterial; } set { mMaterial = value; } }
    public virtual Texture mainTexture
    {
        get { return mMaterial != null ? mMaterial.mainTexture : null; }
        set { }
    }

    /// <summary>Shown greyed out (the grey shader is chosen when drawn; held only).</summary>
    public virtual bool Gray { get { return mGray; } set { mGray = value; } }

    public bool hasBoxCollider { get { return GetComponent<BoxCollider>() != null; } }

    /// <summary>The panel this widget belongs to: the nearest UIPanel up the hierarchy.</summary>
    public UIPanel panel
    {
        get { if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject); return mPanel; }
        set { mPanel = value; }
    }

    /// <summary>Pivot as an offset in 0..1 from the bottom-left corner.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            int i = (int)mPivot;
            return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
            float x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    /// <summary>Takes the natural size of the art; there is no art here, so the size stays.</summary>
    public virtual void MakePixelPerfect() { }

    /// <summary>Raises this widget's depth to <paramref name="depth"/> and moves every widget below it by the same amount.</summary>
    public void SetDepthRecursively(int depth, bool includeInactive = false)
    {
        int delta = depth - mDepth;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>(includeInactive)) w.mDepth += delta;
    }
}

/// <summary>The widget's filled vertices; nothing is drawn, so they stay empty.</summary>
public class UIGeometry
{
    public BetterList<Vector3> verts = new BetterList<Vector3>();
    public BetterList<Vector2> uvs = new BetterList<Vector2>();
    public BetterList<Color32> cols = new BetterList<Color32>();
}
