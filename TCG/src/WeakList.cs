using System;
using System.Collections.Generic;

/// <summary>
/// A list that holds its items by weak reference, so it does not keep them alive: an item that is
/// collected, or an engine object that is destroyed, drops out at the next UnloadUnusedAssets.
/// </summary>
public class WeakList<T> where T : class
{
    private readonly List<WeakReference> m_items = new List<WeakReference>();

    public void Add(T item)
    {
        m_items.Add(new WeakReference(item));
    }

    public bool Contains(T item)
    {
        return IndexOf(item) >= 0;
    }

    public bool Remove(T item)
    {
        int index = IndexOf(item);
        if (index < 0)
        {
            return false;
        }
        m_items.RemoveAt(index);
        return true;
    }

    /// <summary>
    /// Drops the entries whose item is gone.
    /// </summary>
    public void UnloadUnusedAssets()
    {
        m_items.RemoveAll(weak => IsGone(weak.Target as T));
    }

    private int IndexOf(T item)
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            if (ReferenceEquals(m_items[i].Target, item))
            {
                return i;
            }
        }
        return -1;
    }

    private static bool IsGone(T item)
    {
        UnityEngine.Object engineObject = item as UnityEngine.Object;
        return item == null || (engineObject is object && engineObject == null);
    }
}
