using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The target arrows of the battle: one arrow per card that points at a target, kept by the card's
/// object. An arrow runs from a start (the card's monster or its back) to a target on the board,
/// or, for a UI arrow, to the enemy portrait. Moving or rolling back the card updates or removes
/// its arrow; the end of a layout removes them all.
/// </summary>
public class ArrowManager
{
    private class ArrowData
    {
        public Arrow m_arrow;
        public Transform m_start;
        public Transform m_end;
        public bool m_bIsUI;
    }

    private static ArrowManager sInstance;
    private readonly Dictionary<GameObject, ArrowData> m_dicArrow = new Dictionary<GameObject, ArrowData>();

    public static ArrowManager Inatance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new ArrowManager();
            }
            return sInstance;
        }
    }

    /// <summary>
    /// An arrow from start to end for owner, replacing the one it had.
    /// </summary>
    public void AddArrow(GameObject owner, Transform start, Transform end, bool bIsUI, bool bIsShow)
    {
        DelArrow(owner);
        ArrowData data = new ArrowData();
        data.m_arrow = new GameObject("Arrow").AddComponent<Arrow>();
        data.m_start = start;
        data.m_end = end;
        data.m_bIsUI = bIsUI;
        m_dicArrow[owner] = data;
        Place(data);
        if (bIsShow)
        {
            data.m_arrow.ArrowGet();
        }
        else
        {
            data.m_arrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An arrow from start to the enemy portrait of the battle screen.
    /// </summary>
    public void AddUIArrow(GameObject owner, Transform start, bool bIsShow)
    {
        AddArrow(owner, start, null, true, bIsShow);
    }

    /// <summary>
    /// Moves the start of owner's arrow, and its end too unless end is null. An owner without an
    /// arrow is left alone.
    /// </summary>
    public void UpdateArrow(GameObject owner, Transform start, Transform end)
    {
        ArrowData data;
        if (owner == null || !m_dicArrow.TryGetValue(owner, out data))
        {
            return;
        }
        data.m_start = start;
        if (end != null)
        {
            data.m_end = end;
        }
        Place(data);
    }

    public void DelArrow(GameObject owner)
    {
        ArrowData data;
        if (owner == null || !m_dicArrow.TryGetValue(owner, out data))
        {
            return;
        }
        m_dicArrow.Remove(owner);
        if (data.m_arrow != null)
        {
            Object.Destroy(data.m_arrow.gameObject);
        }
    }

    public void DelAllArrow()
    {
        foreach (GameObject owner in new List<GameObject>(m_dicArrow.Keys))
        {
            DelArrow(owner);
        }
    }

    /// <summary>
    /// The arrow sits at its start and faces its end; a UI arrow keeps its facing.
    /// </summary>
    private static void Place(ArrowData data)
    {
        if (data.m_arrow == null || data.m_start == null)
        {
            return;
        }
        data.m_arrow.transform.position = data.m_start.position;
        if (!data.m_bIsUI && data.m_end != null)
        {
            data.m_arrow.transform.LookAt(data.m_end);
        }
    }
}
