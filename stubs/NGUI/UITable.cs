// Stand-in for the UI library (NGUI): UITable, lays its children out in rows and columns sized by their widgets on Reposition.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    /// <summary>Children per row; 0 puts them all in one column.</summary>
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool sorting;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    /// <summary>Set to lay the children out on the next frame.</summary>
    public bool repositionNow;
    public OnReposition onReposition;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>The children that take a cell, by name when sorting is on.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting)
        {
            List<Transform> ordered = new List<Transform>(list);
            list.Sort((a, b) =>
            {
                int c = string.CompareOrdinal(a.name, b.name);
                return c != 0 ? c : ordered.IndexOf(a).CompareTo(ordered.IndexOf(b));
            });
        }
        return list;
    }

    static Vector2 SizeOf(Transform t)
    {
        UIWidget w = null;
        foreach (UIWidget c in t.GetComponents<UIWidget>()) { w = c; break; }
        return w != null ? new Vector2(w.width, w.height) : Vector2.zero;
    }

    /// <summary>Places the children row by row; each column is as wide, and each row as tall, as its largest widget.</summary>
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : 1;
        int rows = (list.Count + cols - 1) / cols;
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < list.Count; ++i)
        {
            Vector2 s = SizeOf(list[i]);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], s.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], s.y);
        }
        float y = 0f;
        for (int r = 0; r < rows; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols && r * cols + c < list.Count; ++c)
            {
                Transform t = list[r * cols + c];
                t.localPosition = new Vector3(x + padding.x, -(y + padding.y), t.localPosition.z);
                x += colWidth[c] + padding.x * 2f;
            }
            y += rowHeight[r] + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }
}
