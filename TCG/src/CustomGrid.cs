using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid that builds its cells from one template: Init makes one cell per data index, lays the
/// cells out row by row (columns per row, cellWidth by cellHeight, from a start position), and asks
/// onRefreshItem to fill each cell with the data at its index.
/// </summary>
public class CustomGrid : MonoBehaviour
{
    public GameObject template;
    public int columns = 1;
    public float cellWidth = 100f;
    public float cellHeight = 100f;
    public float offsetX;
    public float offsetY;

    /// <summary>
    /// Called with a cell and the data index it shows.
    /// </summary>
    public Action<GameObject, int> onRefreshItem;

    private readonly List<Transform> items = new List<Transform>();
    private Vector3 startPos = Vector3.zero;

    public int getChildCount { get { return items.Count; } }

    public void SetTemplate(GameObject go)
    {
        template = go;
    }

    public void SetTemplate(GameObject go, int columns, float cellWidth, float cellHeight, float offsetX = 0f, float offsetY = 0f)
    {
        template = go;
        this.columns = columns;
        this.cellWidth = cellWidth;
        this.cellHeight = cellHeight;
        this.offsetX = offsetX;
        this.offsetY = offsetY;
    }

    /// <summary>
    /// Rebuilds the grid with count cells, the first one at start.
    /// </summary>
    public void Init(int count, Vector3 start = default(Vector3))
    {
        Clear();
        startPos = start;
        for (int i = 0; i < count; i++)
        {
            GameObject go = Instantiate(template) as GameObject;
            go.SetActive(true);
            go.transform.parent = transform;
            go.transform.localScale = Vector3.one;
            items.Add(go.transform);
        }
        Reposition();
        for (int i = 0; i < items.Count; i++)
        {
            RefreshItem(i);
        }
    }

    public void Reposition()
    {
        int cols = Math.Max(columns, 1);
        for (int i = 0; i < items.Count; i++)
        {
            items[i].localPosition = startPos + new Vector3(offsetX + (i % cols) * cellWidth, -offsetY - (i / cols) * cellHeight, 0f);
        }
    }

    /// <summary>
    /// Drops the cell of a data index that the caller has removed from its list: the cells from
    /// that index on show the data that moved up, and the last cell goes.
    /// </summary>
    public void DeleteItem(int idx)
    {
        if (idx < 0 || idx >= items.Count)
        {
            return;
        }
        Transform last = items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        Destroy(last.gameObject);
        for (int i = idx; i < items.Count; i++)
        {
            RefreshItem(i);
        }
    }

    public void Clear()
    {
        foreach (Transform item in items)
        {
            if (item != null) Destroy(item.gameObject);
        }
        items.Clear();
    }

    public List<Transform> GetChildList()
    {
        return new List<Transform>(items);
    }

    private void RefreshItem(int idx)
    {
        if (onRefreshItem != null)
        {
            onRefreshItem(items[idx].gameObject, idx);
        }
    }
}
