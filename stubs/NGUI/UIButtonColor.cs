// Stand-in for the UI library (NGUI): UIButtonColor, the base of buttons: the target it tints and whether it takes clicks.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public GameObject tweenTarget;

    protected GameObject target { get { return tweenTarget != null ? tweenTarget : gameObject; } }

    /// <summary>Takes clicks: the component is enabled and its collider, if any, too.</summary>
    public virtual bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
        }
    }
}
