// Stand-in for the UI library (NGUI): SpringPanel, moves a panel to a target position (arrives on the next frame) and reports it.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    /// <summary>Starts (or redirects) the spring of the panel on <paramref name="go"/> towards <paramref name="pos"/>.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 delta = target - transform.localPosition;
        UIScrollView sv = GetComponent<UIScrollView>();
        if (sv != null) sv.MoveRelative(delta);
        else
        {
            transform.localPosition = target;
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) p.clipOffset -= new Vector2(delta.x, delta.y);
        }
        if (sv != null && sv.onMomentumMove != null) sv.onMomentumMove();
        enabled = false;
        if (onFinished != null) onFinished();
    }
}
