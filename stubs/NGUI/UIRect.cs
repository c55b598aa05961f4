// Stand-in for the UI library (NGUI): UIRect, the base of widgets and panels (alpha, corners, anchors).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>One side's anchor: the target it follows and the offset from it. Held only.</summary>
    public class AnchorPoint
    {
        public float relative;
        public int absolute;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }

    /// <summary>The nearest rect above this one in the hierarchy, or null.</summary>
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                // Only a rect the object holds: a placeholder makes none on this look-up.
                UIRect[] r = t.GetComponents<UIRect>();
                if (r.Length > 0) return r[0];
            }
            return null;
        }
    }

    public abstract float alpha { get; set; }

    /// <summary>Corners in the rect's own space: bottom-left, top-left, top-right, bottom-right.</summary>
    public abstract Vector3[] localCorners { get; }

    /// <summary>The local corners carried to world space through the transform.</summary>
    public virtual Vector3[] worldCorners
    {
        get
        {
            Vector3[] local = localCorners;
            Vector3[] world = new Vector3[4];
            for (int i = 0; i < 4; ++i) world[i] = transform.TransformPoint(local[i]);
            return world;
        }
    }

    /// <summary>Nothing is laid out by a screen here, so anchors have nothing to update.</summary>
    public void UpdateAnchors() { }
}
