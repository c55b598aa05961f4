// Stand-in for the UI library (NGUI, as extended for this game): UIGuideMask, the tutorial's dimming widget with a clear hole over a target (held, not drawn).
using UnityEngine;

public class UIGuideMask : UIWidget
{
    /// <summary>The widget the hole is over, if it was given as one.</summary>
    public UIRect focusTarget;
    /// <summary>The hole, in screen pixels.</summary>
    public Rect focusRect;

    /// <summary>Opens the hole over the widget.</summary>
    public void FocusUIRect(UIRect target)
    {
        focusTarget = target;
        if (target == null) return;
        Vector3[] c = target.worldCorners;
        Camera cam = UICamera.currentCamera;
        Vector3 min = cam != null ? cam.WorldToScreenPoint(c[0]) : c[0];
        Vector3 max = cam != null ? cam.WorldToScreenPoint(c[2]) : c[2];
        focusRect = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }

    /// <summary>Opens the hole over a screen rectangle.</summary>
    public void FocusRect(Rect rect)
    {
        focusTarget = null;
        focusRect = rect;
    }
}
