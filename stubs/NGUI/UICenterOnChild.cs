// Stand-in for the UI library (NGUI): UICenterOnChild, springs the parent scroll view so that one child sits in its centre.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public OnCenterCallback onCenter;
    public SpringPanel.OnFinished onFinished;

    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    /// <summary>Centres on the active child nearest to the view's centre.</summary>
    public void Recenter()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null) return;
        Vector3[] c = panel.localCorners;
        Vector3 centre = (c[0] + c[2]) * 0.5f;
        Transform best = null;
        float bestDist = float.MaxValue;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (panel.transform.InverseTransformPoint(t.position) - centre).sqrMagnitude;
            if (d < bestDist) { bestDist = d; best = t; }
        }
        if (best != null) CenterOn(best);
    }

    /// <summary>Springs the panel so that <paramref name="target"/> lands in the middle of its view.</summary>
    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null) return;
        Vector3[] c = panel.localCorners;
        Vector3 centre = (c[0] + c[2]) * 0.5f;
        Vector3 offset = panel.transform.InverseTransformPoint(target.position) - centre;
        UIScrollView sv = panel.GetComponent<UIScrollView>();
        if (sv != null)
        {
            if (!sv.canMoveHorizontally) offset.x = 0f;
            if (!sv.canMoveVertically) offset.y = 0f;
        }
        offset.z = 0f;
        mCenteredObject = target.gameObject;
        SpringPanel sp = SpringPanel.Begin(panel.gameObject, panel.transform.localPosition - offset, springStrength);
        sp.onFinished = onFinished;
        if (onCenter != null) onCenter(mCenteredObject);
    }
}
