// Stand-in for the UI library (NGUI, as extended for this game): UIScrollView_Ext, scrolls a view to show a child, or on by one item.
using System.Collections.Generic;
using UnityEngine;

public static class UIScrollView_Ext
{
    /// <summary>Springs the view so that <paramref name="target"/> lies inside its clip region.</summary>
    public static void Constrain(this UIScrollView sv, Transform target)
    {
        if (sv != null) Constrain(sv.panel, target);
    }

    /// <summary>Springs the clipped panel so that <paramref name="target"/> lies inside its clip region, along the axes its scroll view moves on.</summary>
    public static void Constrain(UIPanel panel, Transform target)
    {
        if (panel == null || target == null) return;
        Vector3[] area = panel.localCorners;
        Vector3 min, max;
        UIWidget w = null;
        foreach (UIWidget c in target.GetComponents<UIWidget>()) { w = c; break; }
        if (w != null)
        {
            Vector3[] wc = w.worldCorners;
            min = panel.transform.InverseTransformPoint(wc[0]);
            max = panel.transform.InverseTransformPoint(wc[2]);
        }
        else min = max = panel.transform.InverseTransformPoint(target.position);
        Vector2 offset = NGUIMath.ConstrainRect(min, max, area[0], area[2]);
        UIScrollView sv = null;
        foreach (UIScrollView c in panel.GetComponents<UIScrollView>()) { sv = c; break; }
        if (sv != null && !sv.canMoveHorizontally) offset.x = 0f;
        if (sv != null && !sv.canMoveVertically) offset.y = 0f;
        if (offset.sqrMagnitude < 0.0001f) return;
        SpringPanel.Begin(panel.gameObject, panel.transform.localPosition + new Vector3(offset.x, offset.y, 0f), 13f);
    }

    /// <summary>Springs the view to centre the next item of the grid (to the right/down when <paramref name="forward"/>), or the previous one.</summary>
    public static void Flip(this UIScrollView sv, bool forward, UIGrid grid)
    {
        if (sv == null || grid == null) return;
        List<Transform> items = grid.GetChildList();
        if (items.Count == 0) return;
        UIPanel panel = sv.panel;
        Vector3[] area = panel.localCorners;
        Vector3 centre = (area[0] + area[2]) * 0.5f;
        int nearest = 0;
        float best = float.MaxValue;
        for (int i = 0; i < items.Count; ++i)
        {
            float d = (panel.transform.InverseTransformPoint(items[i].position) - centre).sqrMagnitude;
            if (d < best) { best = d; nearest = i; }
        }
        int next = Mathf.Clamp(nearest + (forward ? 1 : -1), 0, items.Count - 1);
        Vector3 offset = panel.transform.InverseTransformPoint(items[next].position) - centre;
        if (!sv.canMoveHorizontally) offset.x = 0f;
        if (!sv.canMoveVertically) offset.y = 0f;
        offset.z = 0f;
        SpringPanel.Begin(sv.gameObject, sv.transform.localPosition - offset, 13f);
    }
}
