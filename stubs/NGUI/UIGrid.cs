// Stand-in for the UI library (NGUI): UIGrid, lays its children out in cells (sorted by name when sorting is on) on Reposition.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical, CellSnap }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    /// <summary>Cells per line before a new line starts; 0 keeps them all on one line.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Inactive children take no cell.</summary>
    public bool hideInactive = true;
    /// <summary>Set to lay the children out on the next frame.</summary>
    public bool repositionNow;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;
    /// <summary>Children taken out of the grid that are still under it (until they are destroyed).</summary>
    readonly HashSet<Transform> m_removed = new HashSet<Transform>();

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>The children that take a cell, in the order of the grid's sorting.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (m_removed.Contains(t)) continue;
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting != Sorting.None && arrangement != Arrangement.CellSnap)
        {
            Comparison<Transform> cmp = null;
            if (sorting == Sorting.Alphabetic) cmp = SortByName;
            else if (sorting == Sorting.Horizontal) cmp = SortHorizontal;
            else if (sorting == Sorting.Vertical) cmp = SortVertical;
            else if (sorting == Sorting.Custom) cmp = onCustomSort;
            if (cmp != null) StableSort(list, cmp);
        }
        return list;
    }

    static void StableSort(List<Transform> list, Comparison<Transform> cmp)
    {
        List<KeyValuePair<int, Transform>> keyed = new List<KeyValuePair<int, Transform>>();
        for (int i = 0; i < list.Count; ++i) keyed.Add(new KeyValuePair<int, Transform>(i, list[i]));
        keyed.Sort((a, b) =>
        {
            int c = cmp(a.Value, b.Value);
            return c != 0 ? c : a.Key.CompareTo(b.Key);
        });
        for (int i = 0; i < list.Count; ++i) list[i] = keyed[i].Value;
    }

    static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
    static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
    static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public int GetIndex(Transform trans) { return GetChildList().IndexOf(trans); }

    /// <summary>Puts the object under the grid and lays the grid out again.</summary>
    public void AddChild(Transform trans)
    {
        if (trans == null) return;
        m_removed.Remove(trans);
        trans.parent = transform;
        Reposition();
    }

    /// <summary>Takes the object out of the grid's cells (it stays under the grid until destroyed) and lays the rest out again.</summary>
    public bool RemoveChild(Transform t)
    {
        if (t == null || t.parent != transform || !m_removed.Add(t)) return false;
        Reposition();
        return true;
    }

    /// <summary>Places each child in its cell: along the line by one cell size, a new line every maxPerLine cells.</summary>
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            Vector3 pos = arrangement == Arrangement.Vertical
                ? new Vector3(cellWidth * y, 0f - cellHeight * x, depth)
                : new Vector3(cellWidth * x, 0f - cellHeight * y, depth);
            if (arrangement == Arrangement.CellSnap)
            {
                pos = t.localPosition;
                if (cellWidth > 0f) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
                if (cellHeight > 0f) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
            }
            t.localPosition = pos;
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
        if (onReposition != null) onReposition();
    }
}
